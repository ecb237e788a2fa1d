using System;
using System.Data;
using System.Windows.Forms;

namespace WSecurity
{
    /// <summary>
    /// The start of the Security module: creates the session from App.config and opens the
    /// screen that the first argument names, setting its public fields as the product's shell would.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Usage: Security.exe functional | document | master &lt;masterKey&gt; [&lt;parentMasterKey&gt;]
        /// | report &lt;objectType&gt; &lt;genoKey&gt; [&lt;masterId&gt;]
        /// </summary>
        [STAThread]
        static int Main(string[] saArgs)
        {
            Application.EnableVisualStyles();
            Shared.Tools oTools = new Shared.Tools();
            string sErr = "";
            Form oForm = CreateForm(ref oTools, saArgs, ref sErr);
            if (oForm == null)
            {
                Console.Error.WriteLine(sErr);
                return 1;
            }
            Application.Run(oForm);
            return 0;
        }

        /// <summary>
        /// Creates the screen named by saArgs[0], or returns null with the usage in rsErr.
        /// </summary>
        public static Form CreateForm(ref Shared.Tools oTools, string[] saArgs, ref string rsErr)
        {
            string sScreen = saArgs.Length > 0 ? saArgs[0].ToLowerInvariant() : "";
            switch (sScreen)
            {
                case "functional":
                    frmFunctionalSecurity oFunctional = new frmFunctionalSecurity(ref oTools);
                    oFunctional.bIsAdminAccess = new Tools(ref oTools).GetAdminAccess(oTools.LoginName, ref rsErr) == 1;
                    return oFunctional;
                case "document":
                    return new frmDocumentSecurity(ref oTools);
                case "master":
                    if (saArgs.Length < 2) break;
                    frmMasterSecurity oMaster = new frmMasterSecurity(ref oTools);
                    oMaster.iMasterKey = int.Parse(saArgs[1]);
                    oMaster.iParentMasterKey = saArgs.Length > 2 ? int.Parse(saArgs[2]) : 0;
                    oMaster.iLevel = 0;
                    DataSet oDsStructure = new DataSet();
                    oTools.GetData(oTools.Native, new string[] { "*, SELECT MASTER_KEY, PARENT_MASTER_KEY, LEVEL_NUMBER, MASTER_NAME FROM MASTER_STRUCTURE" }, ref oDsStructure, ref rsErr);
                    oMaster.oDsStructure = oDsStructure;
                    DataRow[] oaRows = oDsStructure.Tables.Count > 0 ? oDsStructure.Tables[0].Select("MASTER_KEY = " + oMaster.iMasterKey) : new DataRow[0];
                    oMaster.sMasterString = oaRows.Length > 0 ? oaRows[0]["MASTER_NAME"].ToString() : saArgs[1];
                    return oMaster;
                case "report":
                    if (saArgs.Length < 3) break;
                    return new frmSelectionWindow(ref oTools, int.Parse(saArgs[1]), int.Parse(saArgs[2]), saArgs.Length > 3 ? saArgs[3] : "", false);
            }
            rsErr = "Usage: Security.exe functional | document | master <masterKey> [<parentMasterKey>] | report <objectType> <genoKey> [<masterId>]";
            return null;
        }
    }
}
