// Replacement for PlayMaker's global variables (HutongGames.PlayMaker). The globals are the
// project's data: read from Resources/PlayMakerGlobals.txt beside the build, one name=value a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace HutongGames.PlayMaker
{
	public class FsmInt
	{
		public int Value;
	}

	public class FsmVariables
	{
		static FsmVariables globalVariables;
		Dictionary<string, FsmInt> ints;

		public static FsmVariables GlobalVariables
		{
			get
			{
				if(globalVariables == null)
					globalVariables = new FsmVariables { ints = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "PlayMakerGlobals.txt"))
						.Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => new FsmInt { Value = int.Parse(pair[1]) }) };
				return globalVariables;
			}
		}

		/// <summary>The global int of that name, or null where none is declared.</summary>
		public FsmInt GetFsmInt(string name)
		{
			return ints.TryGetValue(name, out FsmInt variable) ? variable : null;
		}
	}
}
