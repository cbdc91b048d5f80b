/*
 * Builds short, case-insensitive display names for folder paths, giving each distinct path the
 * fewest trailing components that no other path ends with. For example, with C:\a\x\y and
 * C:\b\x\y, "y" and "x\y" collide, so the first gets "a\x\y" on Windows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PDFShared.Classes._Service {

	public static class FolderDisplayNameBuilder {

		public static Dictionary<string, string> Build(IEnumerable<string> paths) {
			var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			if (paths == null) return result;

			var distinct = paths
				.Where(path => !string.IsNullOrWhiteSpace(path))
				.Distinct(StringComparer.OrdinalIgnoreCase)
				.ToList();
			if (distinct.Count == 0) return result;

			var componentsByPath = distinct.ToDictionary(
				path => path,
				path => GetComponents(path),
				StringComparer.OrdinalIgnoreCase);

			foreach (var path in distinct) {
				var components = componentsByPath[path];
				var depth = 1;
				// Depth is capped at the component count, so a path that is a suffix of another
				// shows in full.
				while (depth < components.Count) {
					var isUnique = true;
					foreach (var other in distinct) {
						if (string.Equals(other, path, StringComparison.OrdinalIgnoreCase)) continue;
						if (DoesSuffixMatch(componentsByPath[other], components, depth)) {
							isUnique = false;
							break;
						}
					}
					if (isUnique) break;
					depth += 1;
				}

				// Empty separators were dropped, so a leading root separator is lost, and a path
				// of only separators maps to an empty string.
				var displayComponents = components.Skip(components.Count - depth);
				result[path] = string.Join(Path.DirectorySeparatorChar.ToString(), displayComponents);
			}

			return result;
		}

		private static List<string> GetComponents(string path) {
			return path
				.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
				.Split(new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries)
				.ToList();
		}

		private static bool DoesSuffixMatch(List<string> candidate, List<string> target, int depth) {
			// A candidate shorter than depth cannot share that suffix.
			if (candidate.Count < depth) return false;
			for (var i = 0; i < depth; i += 1) {
				var candidateComponent = candidate[candidate.Count - depth + i];
				var targetComponent = target[target.Count - depth + i];
				if (!string.Equals(candidateComponent, targetComponent, StringComparison.OrdinalIgnoreCase)) return false;
			}
			return true;
		}

	}

}
