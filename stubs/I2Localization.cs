// Stand-in for I2 Localization: a term's text from the game's terms file (terms.txt beside the build output), null for a term it lacks.
using System;
using System.IO;
using System.Linq;

namespace I2.Loc
{
	public static class ScriptLocalization
	{
		public static string Get(string Term)
		{
			return File.ReadLines(Path.Combine(AppContext.BaseDirectory, "terms.txt")).Select((line) => line.Split(' ', 2)).Where((pair) => pair[0] == Term).Select((pair) => pair[1]).FirstOrDefault();
		}
	}
}
