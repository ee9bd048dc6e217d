/*
 * Runs the whole site end to end. It starts the site with start.sh on port 18480, polls until the
 * search form answers, then searches for a word that matches fifteen records and for one that
 * matches none, checking the HTML of each reply. The script's process is killed in finally
 * whatever the outcome.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Searches through the site as the README starts it, with the stand-in host from stubs/.
	/// </summary>
	public class SiteSearchTests
	{
		const string Site = "http://127.0.0.1:18480/";

		static string Get(string url)
		{
			using (var client = new WebClient())
				return client.DownloadString(url);
		}

		[Fact]
		public void SearchFromTheFormShowsAllPagesOfRecordsOrTheHostsMessage()
		{
			// Goes up three directories from the test binary's folder to reach the folder holding
			// start.sh.
			string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../.."));
			var start = Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(root, "start.sh") + "\" 18480") { UseShellExecute = false, RedirectStandardOutput = true });
			try
			{
				// ReadLine blocks until the script prints the address, so the test waits for it
				// before the first request.
				Assert.Equal("WAHIO is at " + Site, start.StandardOutput.ReadLine());
				string form = null;
				// Tries up to 60 times, a second apart, since the server may not accept
				// connections yet.
				for (int i = 0; form == null && i < 60; i++)
				{
					try { form = Get(Site); }
					catch (WebException) { System.Threading.Thread.Sleep(1000); }
				}
				Assert.Contains("<form action=\"WebForm1.aspx\" method=\"get\">", form);
				Assert.Contains("name=\"keyword\"", form);

				// "history" matches 15 of the stand-in's records over two pages, the first filled to the bottom row
				string found = Get(Site + "WebForm1.aspx?keyword=History");
				Assert.Contains("Number of Items Found: 15", found);
				var rows = Regex.Matches(found, @"<tr>\s*<td>(\d+)</td><td>(.*?)</td><td>(.*?)</td><td>(.*?)</td>").Cast<Match>().ToList();
				Assert.Equal(Enumerable.Range(1, 15).Select(n => n.ToString()), rows.Select(r => r.Groups[1].Value));
				// rows[8] is the ninth record; Skip(2) drops the whole match and the number,
				// leaving item, text and claimant.
				Assert.Equal(new[] { "TX0000117344", "Voices of the mill : an oral history of textile workers, 1920-1960 / edited by Thomas Grady.", "Thomas Grady" },
					rows[8].Groups.Cast<Group>().Skip(2).Select(g => g.Value));
				Assert.Equal("Streetcar days : a history of city transit / by Vincent Moreau.", rows[14].Groups[3].Value);
				Assert.Contains("<a id=\"HyperLink1\" href=\"Default.aspx\">", found);

				string none = Get(Site + "WebForm1.aspx?keyword=zebra");
				Assert.Contains("No matches found!!!", none);
				Assert.Contains("NO ITEMS FOUND FOR: zebra", none);
				Assert.DoesNotContain("<td>", none);
			}
			finally
			{
				Process.Start("kill", start.Id.ToString()).WaitForExit();
			}
		}
	}
}
