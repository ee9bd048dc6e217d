// Stand-in for the host-integration COM server that MiraTor wraps, which can't be had here:
// sessions, each with a 24 x 80 screen connected to the stand-in LOCIS host (LocisHost.cs).
// It has only the members that WebForm1 calls.
namespace LocisStub
{
	using System;
	using System.Collections.Generic;
	using System.Text;
	using MiraTor;

	public class Sessions : IOhioSessions
	{
		private Dictionary<string, Session> sessions = new Dictionary<string, Session>();
		private int lastId;

		public OhioSession AddSession(string inConfigResource, int inLocal)
		{
			lock (sessions)
			{
				Session session = new Session("Session" + ++lastId);
				sessions.Add(session.SessionName, session);
				return session;
			}
		}

		public void CloseSession(string inSession)
		{
			lock (sessions)
			{
				sessions.Remove(inSession);
			}
		}
	}

	public class Session : OhioSession
	{
		private Screen screen = new Screen();

		public Session(string name)
		{
			SessionName = name;
		}

		public string SessionName { get; private set; }

		public OhioScreen Screen
		{
			get { return screen; }
		}

		public void Connect()
		{
			screen.Host = new LocisHost(screen);
		}
	}

	public class Screen : OhioScreen
	{
		public const int Rows = 24;
		private char[] buffer = new char[Rows * 80];
		private int cursor;
		// what was typed since the last aid key, handed to the host with it
		private StringBuilder typed = new StringBuilder();
		internal LocisHost Host;

		public int Columns
		{
			get { return 80; }
		}

		public int Cursor
		{
			get { return cursor; }
		}

		public string String
		{
			get { return new string(buffer); }
		}

		public void SendKeys(string inText, int inPos)
		{
			if (inPos != -1)
			{
				cursor = inPos;
			}
			foreach (char c in inText)
			{
				if (cursor < buffer.Length)
				{
					buffer[cursor++] = c;
				}
			}
			typed.Append(inText);
		}

		public void SendAid(int inAidKey)
		{
			string text = typed.ToString();
			typed.Length = 0;
			Host.Aid(inAidKey, text);
		}

		public int FindString(string inString, int inStart, int inLen, OHIO_DIRECTION inDir, int inIgnoreCase)
		{
			int found = String.IndexOf(inString, inStart, inIgnoreCase != 0 ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
			return found < inStart + inLen ? found : -1;
		}

		/// <summary>
		/// Paints the lines from the first row down, blanks the rest and puts the cursor at the
		/// one-based row and column.
		/// </summary>
		internal void Paint(IList<string> lines, int row, int column)
		{
			for (int i = 0; i < buffer.Length; i++)
			{
				buffer[i] = ' ';
			}
			for (int i = 0; i < lines.Count && i < Rows; i++)
			{
				lines[i].CopyTo(0, buffer, i * Columns, Math.Min(lines[i].Length, Columns));
			}
			cursor = (row - 1) * Columns + column - 1;
		}
	}
}
