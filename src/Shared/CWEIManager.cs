using System;
using System.Windows.Forms;

namespace Shared
{
    /// <summary>
    /// Prepares a screen of a module for the installed language when the screen loads.
    /// </summary>
    /// <remarks>
    /// This install has one language, the one the screens are designed in, so no caption or
    /// text is replaced: Initialise only checks that it was given a form to prepare.
    /// </remarks>
    public class CWEIManager
    {
        /// <summary>
        /// The session of the calling screen, used for error logging.
        /// </summary>
        private Tools oTools;

        /// <summary>
        /// Creates the manager for one screen.
        /// </summary>
        /// <param name="roTools">The session object of the calling screen.</param>
        public CWEIManager(ref Tools roTools)
        {
            oTools = roTools;
        }

        /// <summary>
        /// Prepares a form for the installed language.
        /// </summary>
        /// <param name="sAssemblyName">Manifest module name of the calling assembly.</param>
        /// <param name="sFormName">Name of the form.</param>
        /// <param name="oForm">The form (passed as object).</param>
        /// <param name="sErr">Empty when done; otherwise why the form was not prepared.</param>
        /// <returns>1 = done, 0 = no form was given, -1 = failed.</returns>
        public int Initialise(string sAssemblyName, string sFormName, ref object oForm, ref string sErr)
        {
            int iRetVal = -1;
            try
            {
                sErr = string.Empty;
                if (!(oForm is Form))
                {
                    sErr = "No form was given to prepare: " + sFormName + " (" + sAssemblyName + ")";
                    iRetVal = 0;
                }
                else
                {
                    // One installed language: the designed texts are the texts to show.
                    iRetVal = 1;
                }
            }
            catch (Exception exp)
            {
                sErr = exp.Message;
                try
                {
                    oTools.ErrorLog(exp.ToString(), exp.Message, "", "CWEIManager", "Shared");
                }
                catch
                {
                }
                iRetVal = -1;
            }
            return iRetVal;
        }
    }
}
