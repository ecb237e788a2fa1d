/*
 * Handles clicks on a user-group tree list and a user tree list, each paired with its own function
 * list. A handler acts only while bflag is true, and picks a routine by selection: one row,
 * several rows, or an empty selection in either list. Exceptions are logged through
 * oTools.ErrorLog and shown in a message box, then oTools.Msg runs and the cursor is reset.
 */
using DevExpress.XtraTreeList.Nodes;
using Shared;
using System;
using System.Windows.Forms;
using WBizLogics;
using WMsg;
using DevExpress.XtraTreeList;

namespace WSecurity
{
    public partial class frmFunctionalSecurity : System.Windows.Forms.Form
    {
        private void xtlUserGroups_Click(Object sender, System.EventArgs e)
        {
            try
            {
                // When bflag is false the click does nothing except the closing Msg call and
                // cursor reset.
                if (bflag)
                {
                    // Both lists need a selection, or checkGroup runs instead; for example, two
                    // groups selected with no function selected go to checkGroup, not
                    // checkMultiUser.
                    if (xtlUserGroups.Selection.Count > 0 && xtlListOfFunctions.Selection.Count > 0)
                    {
                        if (xtlUserGroups.Selection.Count == 1)
                        {
                            fcheckboxselectGroup();
                        }
                        else if (xtlUserGroups.Selection.Count > 1)
                        {
                            checkMultiUser();
                        }

                    }
                    else
                    {
                        checkGroup();
                    }
                }
            }
            catch (System.Exception ex)
            {
                try
                {
                    // Logging has its own try, so a failure while logging is swallowed and the
                    // message box still appears.
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Security");
                }
                catch
                {
                }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // Runs after the try block whether the click succeeded or an exception was caught.
            oTools.Msg();
            Cursor.Current = Cursors.Default;

        }

        private void xtlUser_Click(Object sender, System.EventArgs e)
        {
            try
            {
                if (bflag)
                {
                    // This handler pairs xtlUser with xtlFunction, not the group lists.
                    if (xtlUser.Selection.Count > 0 && xtlFunction.Selection.Count > 0)
                    {
                        if (xtlUser.Selection.Count == 1)
                        {
                            fcheckboxselectUSer();
                        }
                        else if (xtlUser.Selection.Count > 1)
                        {
                            checkMultipleUserSelected();
                        }

                    }
                    else
                    {
                        checkUser();
                    }
                }
            }
            catch (System.Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Security");
                }
                catch
                {
                }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // Being in finally, these also run if the message box call throws.
                oTools.Msg();
                Cursor.Current = Cursors.Default;
            }

        }
    }
}
