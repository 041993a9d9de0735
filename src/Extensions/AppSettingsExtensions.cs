/*
 * Reads the PorcExcesso app setting as an integer, defaulting to 5 when it is missing or not a
 * whole number.
 */
namespace Utility.Extensions
{
    public static class AppSettingsExtensions
    {
        public static int GetPorcExcesso()
        {
            int porc = 5;
            string porcString = System.Configuration.ConfigurationManager.AppSettings["PorcExcesso"];

            if (!int.TryParse(porcString, out porc))
                porc = 5;

            return porc;
        }
    }
}
