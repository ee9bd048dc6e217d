namespace WAHIO
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using MiraTor;

	/// <summary>
	///		Summary description for WebForm1.
	/// </summary>
	public class WebForm1 : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label Label3;
		protected IOhioSessions objSessions;
        protected Label Label1;
		protected HyperLink HyperLink1;
		protected bool bFirstPage;
		private   System.Collections.ArrayList  al = new System.Collections.ArrayList();


		private void Page_Load(object sender, System.EventArgs e)
		{
			SearchCOHM(Request.Params["keyword"]);
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		
		public void SearchCOHM(string strKeyword)
		{
					
			int iAttempts = 0;
			// number of half-second waits for a screen to appear
			int iMaxWait = 10; 
			// The max number of pages to read. I didn't want to seem to be a screen scraper, so I limit the pages read.
			int iMaxPages = 10;
			
			objSessions = (IOhioSessions)Application["MFSessions"];
			IOhioSession objSession = objSessions.AddSession(@"C:\Inetpub\wwwroot\WAHIO\locis.zcc", 0);	
			if (objSession == null) 
			{
				Label3.Text = "Failed to add PASSPORT HIO session!!!";
				return;
			}

			// got session, establish connection
			try
			{
				objSession.Connect();
				IOhioScreen objScreen = objSession.Screen;
				// Find main menu
				if (FindScreen(objScreen, 23, 16, 10, "L O C I S:", iMaxWait) == false)
				{
					Label3.Text = "Failed to get to LIBRARY OF CONGRESS INFORMATION SYSTEM!!!";
					return;
				}

				// got main menu, select copyright menu
				objScreen.SendKeys("1", -1);
				objScreen.SendAid(397);
				if (FindScreen(objScreen, 23, 16, 26, "COPYRIGHT INFORMATION", iMaxWait) == false)
				{
					Label3.Text = "Failed to get to COPYRIGHT INFORMATION CHOICE!!!";
					return;
				}

				// got copyright menu, search COHM (copyright history monograph file)
				objScreen.SendKeys("1", -1);
				objScreen.SendAid(397);
				if (FindScreen(objScreen, 12, 27, 883, "READY FOR NEW COMMAND", iMaxWait) == false)
				{
					Label3.Text = "Failed to get to COPYRIGHT HISTORY MONOGRAPH FILE (COHM)!!!";
					return;
				}

				// A null keyword is sent as an empty string.
				if (strKeyword == null)
				{
					strKeyword = "";
				}

				objScreen.SendKeys(strKeyword, -1);

				// The aid key is passed as the integer value from the enumeration (397).
				bFirstPage = true;
				do 
				{
					objScreen.SendAid(397);

					// delay until next page appears -- this screen updates slowly!!!
					System.Threading.Thread.Sleep(1000);

					// The loop condition calls ScrapeScreen before checking iAttempts. Because
					// iAttempts is incremented first, up to iMaxPages + 1 pages are sent and read.
					iAttempts++;
					// read data...
				} 
				while (ScrapeScreen(objScreen.String) && iAttempts <= iMaxPages);
			}
			finally
			{
				// the session is closed on every path, a failed step or a throwing screen call too
				string strSessionName = objSession.SessionName;
				objSessions.CloseSession(strSessionName);
			}

			// data grid
			if (al.Count > 0)
			{
				DataGrid1.DataSource = al;
				DataGrid1.DataBind();
			}
			else
				Label3.Text = "No matches found!!!";
			
		}

		private bool FindScreen(IOhioScreen objScreen, int iRow, int iCol, int iPos, string str, int iMaxWait)
		{
			// wait until the screen has the cursor at the given row and column and the matching string at the given position
			int iS, iF, iRowC, iColC;
			bool blnStatus = false;

			int iColumns = objScreen.Columns;
			// loop...
			for (iS = 0; iS < iMaxWait; iS++)
			{

				iF = objScreen.Cursor;

				// Screen.Cursor is a zero-based offset into the screen buffer, while rows and
				// columns here are one-based. With 80 columns, offset 1239 gives row 16, column
				// 40.
				iRowC = (iF / iColumns) + 1;
				iColC = (iF % iColumns) + 1;
					
				if (iRowC == iRow && iColC == iCol)
				{
					// FindString returns the position where the text was found, so the match only
					// counts if the text starts exactly at iPos.
					if (iPos == objScreen.FindString(str, iPos, iColumns, OHIO_DIRECTION.DIRECTION_FORWARD, 0))
					{
						blnStatus = true;
						break;
					}
				}

				// This also sleeps after the final miss. With iMaxWait of 10, a screen that never
				// appears costs about 5 seconds.
				System.Threading.Thread.Sleep(500);
			}
			return blnStatus;

		}

		private string FormatScreen(string str)
		{
            string s = "";

            // Assumes a 24 x 80 screen string of 1920 characters. A shorter string throws
            // ArgumentOutOfRangeException.
            for (int i = 0; i < 24; i++) {
                s = s + str.Substring(i*80, 80) + "\r\n";
            }

            return s;
        }

        private bool ScrapeScreen(string str) 
        {
            int iRC;
            string str1;
            string strRecord = "";

            // Only a screen starting with "ITEM" is treated as results. On the first page anything
            // else is shown as the host's message; on later pages it just ends the loop.
            if (str.Substring(0,4).Equals("ITEM") == false) 
            {
                if (bFirstPage)
                {
				    // try to place error message in label
				    for (iRC = 0; iRC < 24; iRC++) 
				    {
					    str1 = str.Substring(iRC*80, 80);
					    // The text is HTML-encoded because Label.Text renders as markup, and
					    // "<br>" keeps one screen row per line.
					    strRecord = strRecord + HttpUtility.HtmlEncode(str1) + "<br>";
				    }
                    Label1.Visible = true;
				    Label1.Text = strRecord;			
                }
			    return false;
            }

			if (bFirstPage) 
			{
				// Pull count from first page
				int iCnt = str.IndexOf(" OF ");
				if (iCnt > 0)
				{
					iCnt += 4;
					int iCnt2 = str.IndexOf(' ', iCnt);
					if (iCnt2 > 0) 
					{
						Label3.Text = "Number of Items Found: " + HttpUtility.HtmlEncode(str.Substring(iCnt, iCnt2-iCnt));
					}
				}

				bFirstPage = false;
			}

			// start scraping...

            for (iRC = 2; iRC < 24; iRC++) {
                // Rows 0 and 1 are skipped; records are read from index 2 through 23.
                str1 = str.Substring(iRC*80, 80);

                // check col 1 for space -- means continued record
                if (str1.Substring(0,1).StartsWith(" ", false, null)) 
                {
                    str1 = str1.Trim();
                    
                    if (str1.Length == 0) 
                    {
                        // blank line -- we're done with this record
                        DecodeRecord(strRecord);

                        // This is our normal end... 
                        return true;
                    }

                    // record continued ...
                    strRecord = strRecord + " " + str1;

                }
                else 
                {
                    // previous record is complete, decode 
                    DecodeRecord(strRecord);


					str1 = str1.Trim();
					
                    // new record
                    strRecord = str1;
                }
            }

            // the page is filled to the bottom row, so its last record is complete too
            DecodeRecord(strRecord);
            return true;
        }

        private void DecodeRecord(string strRecord) 
        {
            // First digits until '.' are record number
            int iP1 = strRecord.IndexOf('.');
            if (iP1 < 0) return;
            
            // get record number as string
            string strRecNo = strRecord.Substring(0, iP1);

            // start decoding at item
            iP1++;

            int iP2 = strRecord.IndexOf(':', iP1);
            if (iP2 < 0) return;
            string strItem = strRecord.Substring(iP1, iP2 - iP1);

            // text up to CLNA
            iP1 = iP2 + 1;
            iP2 = strRecord.IndexOf(" CLNA: ", iP1);
            if (iP2 < 0) return;
            string strText = strRecord.Substring(iP1, iP2 - iP1);
            string strClaimant = strRecord.Substring(iP2 + 7); // " CLNA: ".Length == 7

			strItem = strItem.Trim();
			strText = strText.Trim();
			strClaimant = strClaimant.Trim();

			// add to data grid
			al.Add(new searchresult(System.Convert.ToInt32(strRecNo), strItem, strText, strClaimant));

        }
	}
}
