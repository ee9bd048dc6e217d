namespace WAHIO
{
	/// <summary>
	///		One record of a COHM result list, a row of WebForm1's DataGrid1.
	/// </summary>
	public class searchresult
	{
		public searchresult(int iRecNo, string strItem, string strText, string strClaimant)
		{
			RecNo = iRecNo;
			Item = strItem;
			Text = strText;
			Claimant = strClaimant;
		}

		public int RecNo { get; }

		// registration number
		public string Item { get; }

		// title and author, the text before "CLNA:"
		public string Text { get; }

		// the claimant, the text after "CLNA:"
		public string Claimant { get; }
	}
}
