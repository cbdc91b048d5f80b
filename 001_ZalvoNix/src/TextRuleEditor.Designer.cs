partial class TextRuleEditor
{
	/// <summary> 
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	#region Component Designer generated code

	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextRuleEditor));
		PDFShared.Classes._Data.TextVerification textVerification1 = new PDFShared.Classes._Data.TextVerification();
		PDFShared.Classes._Data.TextVerification textVerification2 = new PDFShared.Classes._Data.TextVerification();
		PDFShared.Classes._Data.TextVerification textVerification3 = new PDFShared.Classes._Data.TextVerification();
		PDFShared.Classes._Data.TextVerification textVerification4 = new PDFShared.Classes._Data.TextVerification();
		PDFShared.Classes._Data.TextVerification textVerification5 = new PDFShared.Classes._Data.TextVerification();
		PDFShared.Classes._Data.TextVerification textVerification6 = new PDFShared.Classes._Data.TextVerification();
		PDFShared.Classes._Data.TextVerification textVerification7 = new PDFShared.Classes._Data.TextVerification();
		PDFShared.Classes._Data.TextVerification textVerification8 = new PDFShared.Classes._Data.TextVerification();
		PDFShared.Classes._Data.NumberVerification numberVerification1 = new PDFShared.Classes._Data.NumberVerification();
		PDFShared.Classes._Data.NumberVerification numberVerification2 = new PDFShared.Classes._Data.NumberVerification();
		this.mainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
		this.textGroupBox = new System.Windows.Forms.GroupBox();
		this.textLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
		this.textContainsVerifier = new FilterEditor();
		this.textNotMatchVerifier = new FilterEditor();
		this.textMatchVerifier = new FilterEditor();
		this.textNotEqualVerifier = new FilterEditor();
		this.textEqualVerifier = new FilterEditor();
		this.textEndsWithVerifier = new FilterEditor();
		this.textNotEndWithVerifier = new FilterEditor();
		this.textNotStartVerifier = new FilterEditor();
		this.charactersGroupBox = new System.Windows.Forms.GroupBox();
		this.characterLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
		this.charactersPerLineVerifier = new NumberVerificationEditor();
		this.charactersVerifier = new NumberVerificationEditor();
		this.regularExpressionsGroupBox = new System.Windows.Forms.GroupBox();
		this.regularExpressionLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
		this.regEx1Box = new System.Windows.Forms.TextBox();
		this.matchRegularExpressionLabel = new System.Windows.Forms.Label();
		this.notMatchRegularExpressionLabel = new System.Windows.Forms.Label();
		this.regEx2Box = new System.Windows.Forms.TextBox();
		this.charactersAsSequenceGroupBox = new System.Windows.Forms.GroupBox();
		this.characterCollectionControl = new CharacterRuleList();
		this.text1GroupBox = new System.Windows.Forms.GroupBox();
		this.text1LayoutPanel = new System.Windows.Forms.TableLayoutPanel();
		this.text1RichTextBox = new System.Windows.Forms.RichTextBox();
		this.verificationResultNameLabel = new System.Windows.Forms.Label();
		this.extractedTextNameLabel = new System.Windows.Forms.Label();
		this.text1VerificationResultLabel = new System.Windows.Forms.Label();
		this.mainLayoutPanel.SuspendLayout();
		this.textGroupBox.SuspendLayout();
		this.textLayoutPanel.SuspendLayout();
		this.charactersGroupBox.SuspendLayout();
		this.characterLayoutPanel.SuspendLayout();
		this.regularExpressionsGroupBox.SuspendLayout();
		this.regularExpressionLayoutPanel.SuspendLayout();
		this.charactersAsSequenceGroupBox.SuspendLayout();
		this.text1GroupBox.SuspendLayout();
		this.text1LayoutPanel.SuspendLayout();
		this.SuspendLayout();
		// 
		// mainLayoutPanel
		// 
		resources.ApplyResources(this.mainLayoutPanel, "mainLayoutPanel");
		this.mainLayoutPanel.Controls.Add(this.textGroupBox, 0, 2);
		this.mainLayoutPanel.Controls.Add(this.charactersGroupBox, 0, 1);
		this.mainLayoutPanel.Controls.Add(this.regularExpressionsGroupBox, 0, 3);
		this.mainLayoutPanel.Controls.Add(this.charactersAsSequenceGroupBox, 0, 4);
		this.mainLayoutPanel.Controls.Add(this.text1GroupBox, 0, 0);
		this.mainLayoutPanel.Name = "mainLayoutPanel";
		// 
		// textGroupBox
		// 
		resources.ApplyResources(this.textGroupBox, "textGroupBox");
		this.textGroupBox.Controls.Add(this.textLayoutPanel);
		this.textGroupBox.Name = "textGroupBox";
		this.textGroupBox.TabStop = false;
		// 
		// textLayoutPanel
		// 
		resources.ApplyResources(this.textLayoutPanel, "textLayoutPanel");
		this.textLayoutPanel.Controls.Add(this.textContainsVerifier, 0, 4);
		this.textLayoutPanel.Controls.Add(this.textNotMatchVerifier, 0, 3);
		this.textLayoutPanel.Controls.Add(this.textMatchVerifier, 0, 2);
		this.textLayoutPanel.Controls.Add(this.textNotEqualVerifier, 0, 1);
		this.textLayoutPanel.Controls.Add(this.textEqualVerifier, 0, 0);
		this.textLayoutPanel.Controls.Add(this.textEndsWithVerifier, 0, 5);
		this.textLayoutPanel.Controls.Add(this.textNotEndWithVerifier, 0, 6);
		this.textLayoutPanel.Controls.Add(this.textNotStartVerifier, 0, 7);
		this.textLayoutPanel.Name = "textLayoutPanel";
		// 
		// textContainsVerifier
		// 
		this.textContainsVerifier.SetChangedHandler(null);
		resources.ApplyResources(this.textContainsVerifier, "textContainsVerifier");
		textVerification1.Text = "";
		this.textContainsVerifier.SetVerification(textVerification1);
		this.textContainsVerifier.Name = "textContainsVerifier";
		// 
		// textNotMatchVerifier
		// 
		this.textNotMatchVerifier.SetChangedHandler(null);
		resources.ApplyResources(this.textNotMatchVerifier, "textNotMatchVerifier");
		textVerification2.Text = "";
		this.textNotMatchVerifier.SetVerification(textVerification2);
		this.textNotMatchVerifier.Name = "textNotMatchVerifier";
		// 
		// textMatchVerifier
		// 
		this.textMatchVerifier.SetChangedHandler(null);
		resources.ApplyResources(this.textMatchVerifier, "textMatchVerifier");
		textVerification3.Text = "";
		this.textMatchVerifier.SetVerification(textVerification3);
		this.textMatchVerifier.Name = "textMatchVerifier";
		// 
		// textNotEqualVerifier
		// 
		this.textNotEqualVerifier.SetChangedHandler(null);
		resources.ApplyResources(this.textNotEqualVerifier, "textNotEqualVerifier");
		textVerification4.Text = "";
		this.textNotEqualVerifier.SetVerification(textVerification4);
		this.textNotEqualVerifier.Name = "textNotEqualVerifier";
		// 
		// textEqualVerifier
		// 
		this.textEqualVerifier.SetChangedHandler(null);
		resources.ApplyResources(this.textEqualVerifier, "textEqualVerifier");
		textVerification5.Text = "";
		this.textEqualVerifier.SetVerification(textVerification5);
		this.textEqualVerifier.Name = "textEqualVerifier";
		// 
		// textEndsWithVerifier
		// 
		this.textEndsWithVerifier.SetChangedHandler(null);
		resources.ApplyResources(this.textEndsWithVerifier, "textEndsWithVerifier");
		textVerification6.Text = "";
		this.textEndsWithVerifier.SetVerification(textVerification6);
		this.textEndsWithVerifier.Name = "textEndsWithVerifier";
		// 
		// textNotEndWithVerifier
		// 
		this.textNotEndWithVerifier.SetChangedHandler(null);
		resources.ApplyResources(this.textNotEndWithVerifier, "textNotEndWithVerifier");
		textVerification7.Text = "";
		this.textNotEndWithVerifier.SetVerification(textVerification7);
		this.textNotEndWithVerifier.Name = "textNotEndWithVerifier";
		// 
		// textNotStartVerifier
		// 
		this.textNotStartVerifier.SetChangedHandler(null);
		resources.ApplyResources(this.textNotStartVerifier, "textNotStartVerifier");
		textVerification8.Text = "";
		this.textNotStartVerifier.SetVerification(textVerification8);
		this.textNotStartVerifier.Name = "textNotStartVerifier";
		// 
		// charactersGroupBox
		// 
		resources.ApplyResources(this.charactersGroupBox, "charactersGroupBox");
		this.charactersGroupBox.Controls.Add(this.characterLayoutPanel);
		this.charactersGroupBox.Name = "charactersGroupBox";
		this.charactersGroupBox.TabStop = false;
		// 
		// characterLayoutPanel
		// 
		resources.ApplyResources(this.characterLayoutPanel, "characterLayoutPanel");
		this.characterLayoutPanel.Controls.Add(this.charactersPerLineVerifier, 0, 1);
		this.characterLayoutPanel.Controls.Add(this.charactersVerifier, 0, 0);
		this.characterLayoutPanel.Name = "characterLayoutPanel";
		// 
		// charactersPerLineVerifier
		// 
		this.charactersPerLineVerifier.BackColor = System.Drawing.SystemColors.Window;
		resources.ApplyResources(this.charactersPerLineVerifier, "charactersPerLineVerifier");
		numberVerification1.Operator = PDFShared.Classes._Data.NumberVerification.ComparisonOperators.None;
		numberVerification1.Value1 = 0;
		numberVerification1.Value2 = 0;
		this.charactersPerLineVerifier.SetNumberVerification(numberVerification1);
		this.charactersPerLineVerifier.SetValueChangedHandler(null);
		this.charactersPerLineVerifier.Name = "charactersPerLineVerifier";
		// 
		// charactersVerifier
		// 
		this.charactersVerifier.BackColor = System.Drawing.SystemColors.Window;
		resources.ApplyResources(this.charactersVerifier, "charactersVerifier");
		numberVerification2.Operator = PDFShared.Classes._Data.NumberVerification.ComparisonOperators.None;
		numberVerification2.Value1 = 0;
		numberVerification2.Value2 = 0;
		this.charactersVerifier.SetNumberVerification(numberVerification2);
		this.charactersVerifier.SetValueChangedHandler(null);
		this.charactersVerifier.Name = "charactersVerifier";
		// 
		// regularExpressionsGroupBox
		// 
		resources.ApplyResources(this.regularExpressionsGroupBox, "regularExpressionsGroupBox");
		this.regularExpressionsGroupBox.Controls.Add(this.regularExpressionLayoutPanel);
		this.regularExpressionsGroupBox.Name = "regularExpressionsGroupBox";
		this.regularExpressionsGroupBox.TabStop = false;
		// 
		// regularExpressionLayoutPanel
		// 
		resources.ApplyResources(this.regularExpressionLayoutPanel, "regularExpressionLayoutPanel");
		this.regularExpressionLayoutPanel.Controls.Add(this.regEx1Box, 1, 1);
		this.regularExpressionLayoutPanel.Controls.Add(this.matchRegularExpressionLabel, 0, 0);
		this.regularExpressionLayoutPanel.Controls.Add(this.notMatchRegularExpressionLabel, 0, 1);
		this.regularExpressionLayoutPanel.Controls.Add(this.regEx2Box, 1, 0);
		this.regularExpressionLayoutPanel.Name = "regularExpressionLayoutPanel";
		// 
		// regEx1Box
		// 
		resources.ApplyResources(this.regEx1Box, "regEx1Box");
		this.regEx1Box.Name = "regEx1Box";
		// 
		// matchRegularExpressionLabel
		// 
		resources.ApplyResources(this.matchRegularExpressionLabel, "matchRegularExpressionLabel");
		this.matchRegularExpressionLabel.Name = "matchRegularExpressionLabel";
		// 
		// notMatchRegularExpressionLabel
		// 
		resources.ApplyResources(this.notMatchRegularExpressionLabel, "notMatchRegularExpressionLabel");
		this.notMatchRegularExpressionLabel.Name = "notMatchRegularExpressionLabel";
		// 
		// regEx2Box
		// 
		resources.ApplyResources(this.regEx2Box, "regEx2Box");
		this.regEx2Box.Name = "regEx2Box";
		// 
		// charactersAsSequenceGroupBox
		// 
		this.charactersAsSequenceGroupBox.Controls.Add(this.characterCollectionControl);
		resources.ApplyResources(this.charactersAsSequenceGroupBox, "charactersAsSequenceGroupBox");
		this.charactersAsSequenceGroupBox.Name = "charactersAsSequenceGroupBox";
		this.charactersAsSequenceGroupBox.TabStop = false;
		// 
		// characterCollectionControl
		// 
		this.characterCollectionControl.BackColor = System.Drawing.SystemColors.Window;
		resources.ApplyResources(this.characterCollectionControl, "characterCollectionControl");
		this.characterCollectionControl.SetChangedHandler(null);
		this.characterCollectionControl.Name = "characterCollectionControl";
		// 
		// text1GroupBox
		// 
		resources.ApplyResources(this.text1GroupBox, "text1GroupBox");
		this.text1GroupBox.Controls.Add(this.text1LayoutPanel);
		this.text1GroupBox.Name = "text1GroupBox";
		this.text1GroupBox.TabStop = false;
		// 
		// text1LayoutPanel
		// 
		resources.ApplyResources(this.text1LayoutPanel, "text1LayoutPanel");
		this.text1LayoutPanel.Controls.Add(this.text1RichTextBox, 1, 0);
		this.text1LayoutPanel.Controls.Add(this.verificationResultNameLabel, 0, 0);
		this.text1LayoutPanel.Controls.Add(this.extractedTextNameLabel, 0, 1);
		this.text1LayoutPanel.Controls.Add(this.text1VerificationResultLabel, 1, 1);
		this.text1LayoutPanel.Name = "text1LayoutPanel";
		// 
		// text1RichTextBox
		// 
		this.text1RichTextBox.BackColor = System.Drawing.SystemColors.Window;
		this.text1RichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
		resources.ApplyResources(this.text1RichTextBox, "text1RichTextBox");
		this.text1RichTextBox.Name = "text1RichTextBox";
		this.text1RichTextBox.ReadOnly = true;
		// 
		// verificationResultNameLabel
		// 
		resources.ApplyResources(this.verificationResultNameLabel, "verificationResultNameLabel");
		this.verificationResultNameLabel.Name = "verificationResultNameLabel";
		// 
		// extractedTextNameLabel
		// 
		resources.ApplyResources(this.extractedTextNameLabel, "extractedTextNameLabel");
		this.extractedTextNameLabel.Name = "extractedTextNameLabel";
		// 
		// text1VerificationResultLabel
		// 
		resources.ApplyResources(this.text1VerificationResultLabel, "text1VerificationResultLabel");
		this.text1VerificationResultLabel.Name = "text1VerificationResultLabel";
		// 
		// TextVerificationControl
		// 
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.SystemColors.Window;
		this.Controls.Add(this.mainLayoutPanel);
		this.DoubleBuffered = true;
		this.Name = "TextVerificationControl";
		this.Load += new System.EventHandler(this.TextRuleEditor_Load);
		this.mainLayoutPanel.ResumeLayout(false);
		this.mainLayoutPanel.PerformLayout();
		this.textGroupBox.ResumeLayout(false);
		this.textGroupBox.PerformLayout();
		this.textLayoutPanel.ResumeLayout(false);
		this.textLayoutPanel.PerformLayout();
		this.charactersGroupBox.ResumeLayout(false);
		this.charactersGroupBox.PerformLayout();
		this.characterLayoutPanel.ResumeLayout(false);
		this.characterLayoutPanel.PerformLayout();
		this.regularExpressionsGroupBox.ResumeLayout(false);
		this.regularExpressionsGroupBox.PerformLayout();
		this.regularExpressionLayoutPanel.ResumeLayout(false);
		this.regularExpressionLayoutPanel.PerformLayout();
		this.charactersAsSequenceGroupBox.ResumeLayout(false);
		this.text1GroupBox.ResumeLayout(false);
		this.text1GroupBox.PerformLayout();
		this.text1LayoutPanel.ResumeLayout(false);
		this.text1LayoutPanel.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	#endregion

	private System.Windows.Forms.TableLayoutPanel mainLayoutPanel;
	private System.Windows.Forms.TableLayoutPanel characterLayoutPanel;
	private NumberVerificationEditor charactersPerLineVerifier;
	private NumberVerificationEditor charactersVerifier;
	private System.Windows.Forms.TableLayoutPanel textLayoutPanel;
	private FilterEditor textEqualVerifier;
	private FilterEditor textEndsWithVerifier;
	private FilterEditor textContainsVerifier;
	private FilterEditor textNotMatchVerifier;
	private FilterEditor textMatchVerifier;
	private FilterEditor textNotEqualVerifier;
	private FilterEditor textNotEndWithVerifier;
	private FilterEditor textNotStartVerifier;
	private System.Windows.Forms.GroupBox textGroupBox;
	private System.Windows.Forms.GroupBox charactersGroupBox;
	private System.Windows.Forms.GroupBox regularExpressionsGroupBox;
	private System.Windows.Forms.TableLayoutPanel regularExpressionLayoutPanel;
	private System.Windows.Forms.TextBox regEx1Box;
	private System.Windows.Forms.Label matchRegularExpressionLabel;
	private System.Windows.Forms.Label notMatchRegularExpressionLabel;
	private System.Windows.Forms.TextBox regEx2Box;
	private System.Windows.Forms.GroupBox charactersAsSequenceGroupBox;
	private CharacterRuleList characterCollectionControl;
	private System.Windows.Forms.GroupBox text1GroupBox;
	private System.Windows.Forms.TableLayoutPanel text1LayoutPanel;
	private System.Windows.Forms.Label verificationResultNameLabel;
	private System.Windows.Forms.Label extractedTextNameLabel;
	private System.Windows.Forms.Label text1VerificationResultLabel;
	private System.Windows.Forms.RichTextBox text1RichTextBox;
}
