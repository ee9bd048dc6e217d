namespace WAHIO
{
	using System;
	using System.Configuration;
	using System.Web;

	/// <summary>
	///		The application: keeps one sessions object for all of WebForm1's searches.
	/// </summary>
	public class Global : HttpApplication
	{
		protected void Application_Start(Object sender, EventArgs e)
		{
			// Web.config names the class of the sessions object: MiraTor.OhioSessionsClass where
			// the COM server is installed.
			Type sessionsType = Type.GetType(ConfigurationManager.AppSettings["MFSessions"], true);
			Application["MFSessions"] = Activator.CreateInstance(sessionsType);
		}
	}
}
