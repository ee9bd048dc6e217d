// Stand-in for the LOCIS host that WebForm1 reaches through the COM server, which can't be had
// here: it paints the main menu, the copyright menu and the copyright history monograph file
// (COHM), and searches COHM's records, the made-up copyright records of cohm.txt, for what is
// typed there.
namespace LocisStub
{
	using System;
	using System.Collections.Generic;
	using System.IO;

	internal class LocisHost
	{
		public const int Enter = 397;
		private static readonly List<string> Records = Load();
		private enum State { MainMenu, CopyrightMenu, Cohm }
		private State state;
		private Screen screen;
		// result pages not shown yet, null when no search has been made
		private Queue<List<string>> pages;

		public LocisHost(Screen screen)
		{
			this.screen = screen;
			MainMenu();
		}

		public void Aid(int aid, string typed)
		{
			string text = typed.Trim();
			if (aid != Enter)
			{
				return;
			}
			if (state == State.MainMenu)
			{
				if (text == "1")
					CopyrightMenu();
				else
					MainMenu();
			}
			else if (state == State.CopyrightMenu)
			{
				if (text == "1")
					Cohm("");
				else
					CopyrightMenu();
			}
			else if (text.Length > 0)
				Search(text);
			else if (pages != null && pages.Count > 0)
				screen.Paint(pages.Dequeue(), Screen.Rows, 1);
			else
				Cohm(pages != null ? "END OF ITEMS" : "TYPE A WORD TO SEARCH FOR, THEN PRESS ENTER");
		}

		private void MainMenu()
		{
			state = State.MainMenu;
			screen.Paint(Menu("          L O C I S: LIBRARY OF CONGRESS INFORMATION SYSTEM", "  1  COPYRIGHT INFORMATION"), 23, 16);
		}

		private void CopyrightMenu()
		{
			state = State.CopyrightMenu;
			screen.Paint(Menu("                          COPYRIGHT INFORMATION", "  1  COHM   COPYRIGHT HISTORY MONOGRAPH FILE"), 23, 16);
		}

		private static List<string> Menu(string title, string choice)
		{
			List<string> lines = new List<string> { title, "", "  To make a choice, type its number, then press ENTER.", "", choice };
			while (lines.Count < 22)
			{
				lines.Add("");
			}
			lines.Add("  Choice:");
			return lines;
		}

		private void Cohm(string message)
		{
			state = State.Cohm;
			pages = null;
			screen.Paint(new List<string> { "   COHM: COPYRIGHT HISTORY MONOGRAPH FILE", "", "   " + message, "", "", "", "", "", "", "", "", "   READY FOR NEW COMMAND:" }, 12, 27);
		}

		private void Search(string text)
		{
			List<string> matches = Records.FindAll(r => r.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
			if (matches.Count == 0)
			{
				Cohm("NO ITEMS FOUND FOR: " + text);
				return;
			}
			pages = new Queue<List<string>>();
			List<string> page = new List<string> { "", "" };
			int first = 0;
			// the first line of a page counts the records on it
			void Close(int last)
			{
				page[0] = "ITEMS " + (first + 1) + "-" + last + " OF " + matches.Count + " ";
				pages.Enqueue(page);
			}
			for (int i = 0; i < matches.Count; i++)
			{
				List<string> lines = Wrap((i + 1) + ". " + matches[i]);
				// records fill rows 3 to 24, down to the bottom row when they fit it exactly
				if (i > first && page.Count + lines.Count > Screen.Rows)
				{
					Close(i);
					page = new List<string> { "", "" };
					first = i;
				}
				page.AddRange(lines);
			}
			Close(matches.Count);
			screen.Paint(pages.Dequeue(), Screen.Rows, 1);
		}

		/// <summary>
		/// Wraps a record at spaces into lines of 80 columns, each continuation line beginning
		/// with a space.
		/// </summary>
		private static List<string> Wrap(string record)
		{
			List<string> lines = new List<string>();
			string line = "";
			foreach (string word in record.Split(' '))
			{
				if (line.Length > 0 && line.Length + 1 + word.Length > 80)
				{
					lines.Add(line);
					line = "";
				}
				line += (line.Length > 0 || lines.Count > 0 ? " " : "") + word;
			}
			lines.Add(line);
			return lines;
		}

		private static List<string> Load()
		{
			List<string> records = new List<string>();
			using (StreamReader reader = new StreamReader(typeof(LocisHost).Assembly.GetManifestResourceStream("cohm.txt")))
			{
				for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
				{
					if (line.Length > 0)
						records.Add(line);
				}
			}
			return records;
		}
	}
}
