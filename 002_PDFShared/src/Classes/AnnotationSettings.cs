namespace PDFShared.Classes {
	/// <summary>
	/// Annotation settings
	/// </summary>
	public class AnnotationSettings {
		/// <summary>
		/// Annotation types to handle
		/// </summary>
		public enum AnnotationTypes {
			/// <summary>
			/// Stamp annotations
			/// </summary>
			Stamp,

			/// <summary>
			/// watermark annotations
			/// </summary>
			Watermark,
		};

		/// <summary>
		/// Support embedding styles
		/// </summary>
		public enum EmbeddingModes {
			/// <summary>
			/// As annotation
			/// </summary>
			AsAnnotation,

			/// <summary>
			/// Flattened, so as graphics
			/// </summary>
			Flattened,
		}

		/// <summary>
		/// An unset type defaults to the first enum member, Stamp.
		/// </summary>
		private AnnotationTypes _type;
		/// <summary>
		/// Both the stamp and watermark settings are always allocated, whichever AnnotationType is
		/// active.
		/// </summary>
		private StampSettings _stamp = new StampSettings();
		private WatermarkSettings _watermark = new WatermarkSettings();
		private PageSelectorSettings _pageSelector = new PageSelectorSettings();
		/// <summary>
		/// New settings default to flattened, not to an annotation.
		/// </summary>
		private EmbeddingModes _embedding = EmbeddingModes.Flattened;

		/// <summary>
		/// Gets or sets the annotation type
		/// </summary>
		public AnnotationTypes AnnotationType {
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// Gets or sets the stamp settings
		/// </summary>
		public StampSettings Stamp {
			get { return _stamp; }
			// The setter accepts null; the getters then return null rather than a fresh instance.
			set { _stamp = value; }
		}

		/// <summary>
		/// Gets or sets the watermark settings
		/// </summary>
		public WatermarkSettings Watermark	{
			get { return _watermark; }
			set { _watermark = value; }
		}

		/// <summary>
		/// Gets or sets the page selector settings
		/// </summary>
		public PageSelectorSettings PageSelector {
			get { return _pageSelector; }
			set { _pageSelector = value; }
		}

		/// <summary>
		/// Gets or sets the embedding mode
		/// </summary>
		public EmbeddingModes EmbeddingMode {
			get { return _embedding; }
			set { _embedding = value; }
		}

		/// <summary>
		/// Gets the annotation type description
		/// </summary>
		/// <param name="type">Annotation type</param>
		/// <returns>Description string</returns>
		public static string GetAnnotationTypeDescription(AnnotationTypes type) {
			string result;
			// Any value outside the defined enum members, such as one cast from an int, falls to
			// the default and yields an empty string.
			switch (type) {
				case AnnotationTypes.Stamp:
					result = SharedGlobalStrings.AnnotationSettings_Stamp;
					break;
				case AnnotationTypes.Watermark:
					result = SharedGlobalStrings.AnnotationSettings_Watermark;
					break;
				default:
					result = string.Empty;
					break;
			}
			return result;
		}

		/// <summary>
		/// Gets the embedding mode
		/// </summary>
		/// <param name="mode">Embedding mode</param>
		/// <returns>Description</returns>
		public static string GetEmbeddingModeDescription(EmbeddingModes mode) {
			string result;
			// An undefined mode gets an empty description rather than an exception, so callers
			// must handle an empty string.
			switch (mode) {
				case EmbeddingModes.AsAnnotation:
					result = SharedGlobalStrings.AnnotationSettings_AsAnnotation;
					break;
				case EmbeddingModes.Flattened:
					result = SharedGlobalStrings.AnnotationSettings_Flattened;
					break;
				default:
					result = string.Empty;
					break;
			}
			return result;
		}
	}
}
