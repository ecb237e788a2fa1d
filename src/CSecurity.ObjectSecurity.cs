/*
 * Sends an object access check to the handler for its object type and passes the same dataset
 * reference on, so the handler works on the caller's rows. Types other than Document, Project, Wbs
 * and TaskMgt get no handling.
 */
using Shared;
using Nucleus_Objects = Shared.NucleusEnumerators.Nucleus_Objects;
namespace WSecurity
{
    public partial class CSecurity
    {
        private void SM_ObjectSecurity(Nucleus_Objects iObjectType, ref System.Data.DataSet oDsObjectAccess, string sLoginName, CSecurity.SecurityAccess iObjectAccess)
        {
            try
            {
                // An access value equal to the enum default skips every handler and leaves the
                // dataset as it came.
                if (iObjectAccess != default(CSecurity.SecurityAccess))
                {
                    if (iObjectType == Nucleus_Objects.Document)
                    {
                        SM_DocumentObjectSecurity(ref oDsObjectAccess, Nucleus_Objects.Document, sLoginName, iObjectAccess);
                    }
                    else if (iObjectType == Nucleus_Objects.Project || iObjectType == Nucleus_Objects.Wbs)
                    {
                        // Project and Wbs are handled only for Edit checks.
                        if (iObjectAccess == CSecurity.SecurityAccess.Edit)
                            SM_ProjectObjectSecurity(ref oDsObjectAccess, sLoginName, iObjectType);
                    }
                    else if (iObjectType == Nucleus_Objects.TaskMgt)
                    {
                        SM_TaskAccessUserSecurity(ref oDsObjectAccess, sLoginName, iObjectType);
                    }

                }
            }
            finally
            {
            }
        }




    }
}
