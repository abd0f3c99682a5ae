/*
 * Reads named values from the appSettings of the configuration file belonging to the assembly that
 * holds this class.
 */
using System.Configuration;

namespace Midevia.Paths
{
	public class Paths : Solvovo.Foundations.FoundationEngine.TemplatesBase
	{
		/// <summary>
		/// This instance is used only to find its type's assembly location.
		/// </summary>
		private static readonly Paths __instance = new Paths();
		
		public static string GetPath(string pathName)
		{
			string path = __instance.GetType().Assembly.Location;
            System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(path);
			return config.AppSettings.Settings[pathName].Value;
		}
	}
}
