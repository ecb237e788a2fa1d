using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using SData = System.Data;
using Shared;
using smd = System.Diagnostics;

namespace WSecurity
{
	public partial class CSecurity
	{

		#region Common Methods
		/// <summary>
		/// Resolves the security for a batch of documents supplied in a dataset.
		/// The first table of the dataset must contain at a minimum the column:
		/// <list type="bullet">
		/// <item>
		/// <term>OBJECT_ID</term>
		/// <description>the document identifier</description>
		/// </item>
		/// </list>
		/// Optional columns include:
		/// <list type="bullet">
		/// <item>
		/// <term>OBJECT_RIGHTS</term>
		/// <description>the right to be tested for the document</description>
		/// </item>
		/// </list>
		/// </summary>
		/// <remarks>
		/// The result is written to the columns OBJECT_PERMISSION (0 = denied, 1 = allowed, 2 = not resolved),
		/// SEC_MESSAGE and GENEALOGY_STRING. Permissions that are not resolved at the user level are
		/// resolved at the user group level.
		/// </remarks>
		/// <param name="oDsObjectAccess"></param>
		/// <param name="iObjectType"></param>
		/// <param name="sLoginName"></param>
		/// <param name="iObjectAccess"></param>
		private void SM_DocumentObjectSecurity(ref System.Data.DataSet oDsObjectAccess,
			Shared.NucleusEnumerators.Nucleus_Objects iObjectType, string sLoginName, SecurityAccess iObjectAccess)
		{
			string sSingleIdentityColumn = string.Empty;
			string sMultiIdentityColumn = string.Empty;
			string sSingleDefaultMessage = string.Empty;
			string sMultiDefaultMessage = string.Empty;
			string sObjectIdentity = string.Empty;
			string sObjectIdentitySQL = string.Empty;
			string sReturnMessage = string.Empty;
			string[] aReturnArray = new string[2];
			int iDataAccessReturn = -1;
			DataSet oDsReturn = new DataSet();
			int iRights = -1;
			int iPermission = -1;
			int iPermissionReturn = -1;
			long lObjectId = 0;
			string sRightsColumn = string.Empty;
			string sRightsMessageColumn = string.Empty;
			try
			{
				if (oDsObjectAccess == null) return;

				if (oDsObjectAccess.Tables.Count < 1) return;

				if (oDsObjectAccess.Tables[0].Rows.Count < 1) return;

				if (oDsObjectAccess.Tables[0].Rows.Count > 0)
				{
					//-1 is returned by object security when no rows are passed in the data row. 
					//cheking for -1 to stop looping through securities in such situation
					DataRow[] rows = oDsObjectAccess.Tables[0].Select("OBJECT_ID = -1");
					if (rows != null && rows.Length > 0)
					{
						return;
					}
				}

				// Fills the identity column and the default message for this object type and
				// access; if it leaves the identity column empty, the method returns further down
				// without reading or changing any row.
				SM_ResolveSecurityAccess(iObjectType, CSecurity.SecurityAccessType.Object,
										iObjectAccess, CSecurity.TypeOfSecurity.Object,
										ref oDsObjectAccess, sLoginName, ref sSingleIdentityColumn, ref sSingleDefaultMessage);

				// Builds the OBJECT_ID filter for both queries. Rows whose OBJECT_ID does not
				// parse as a long are left out, so ids 5, x and 9 give " AND OBJECT_ID in(5,9)".
				// If none parse, no filter is added and every document the login can see is read.
				if (oDsObjectAccess.Tables[0].Rows.Count > 1)
				{
					StringBuilder oStrBuild = new StringBuilder();

					for (int i = 0; i < oDsObjectAccess.Tables[0].Rows.Count; i++)
					{
						if (!long.TryParse(oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"].ToString(), out lObjectId)) continue;
						if (oStrBuild.Length == 0)
							oStrBuild.Append(lObjectId.ToString());
						else
							oStrBuild.Append("," + lObjectId.ToString());
					}
					sObjectIdentity = oStrBuild.ToString();
					oStrBuild = null;

					if (sObjectIdentity.Length > 0)
					{
						sObjectIdentitySQL = " AND OBJECT_ID in(" + sObjectIdentity + ")";
					}
				}
				else if (oDsObjectAccess.Tables[0].Rows.Count == 1)
				{
					// With a single row the id is only added to the filter when it parses as a
					// long; otherwise the queries run with no OBJECT_ID filter.
					sObjectIdentity = oDsObjectAccess.Tables[0].Rows[0]["OBJECT_ID"].ToString();
					if (sObjectIdentity.Length > 0 && long.TryParse(sObjectIdentity, out lObjectId))
					{
						sObjectIdentitySQL = " AND OBJECT_ID=" + lObjectId.ToString();
					}
				}

				if (sSingleIdentityColumn.Length == 0) return;

				//select query to fetch security permission at DOCUMENT
				aReturnArray[0] = "*," +
					"SELECT " +
					sSingleIdentityColumn +
					",OBJECT_ID,GENEALOGY.GENEALOGY_STRING " +
					"FROM  SEC_OBJECT_USER  " +
					"INNER JOIN DOC_INFO ON DOC_INFO.IDOC_ID = SEC_OBJECT_USER.OBJECT_ID " +
					"INNER JOIN GENEALOGY on GENEALOGY.GENO_KEY = DOC_INFO.GENO_KEY " +
					" WHERE UPPER(LOGIN_NAME) =  N'" + oTools.CompileSQL(sLoginName.ToUpper()) +
					"' AND OBJECT_TYPE = " + ((int)iObjectType).ToString() + " " + sObjectIdentitySQL + " ";


				//select query to fetch security permission at the user group level
				aReturnArray[1] = "*," +
					"SELECT  " +
					sSingleIdentityColumn +
					",OBJECT_ID,GENEALOGY.GENEALOGY_STRING  " +
					"FROM  SEC_OBJECT_USER_GRP " +
					"INNER JOIN USERS_IN_GROUP ON   SEC_OBJECT_USER_GRP.USER_GROUP_ID = USERS_IN_GROUP.GROUP_CODE  " +
					"INNER JOIN DOC_INFO ON DOC_INFO.IDOC_ID = SEC_OBJECT_USER_GRP.OBJECT_ID " +
					"INNER JOIN GENEALOGY on GENEALOGY.GENO_KEY = DOC_INFO.GENO_KEY " +
					" WHERE UPPER(USERS_IN_GROUP.LOGIN_NAME) = N'" + oTools.CompileSQL(sLoginName.ToUpper()) +
					"' AND OBJECT_TYPE = " + ((int)iObjectType).ToString() + " " + sObjectIdentitySQL;

				iDataAccessReturn = oTools.GetData(oTools.Native, aReturnArray, ref oDsReturn, ref sReturnMessage);
				// A negative return from GetData is a read failure. It is raised as an exception,
				// so the supplied rows keep whatever values they had before.
				if (iDataAccessReturn < 0)
				{
					throw new Exception("Failed to read user access permissions. ERROR : " + sReturnMessage);
				}

				if (oDsReturn != null && oDsReturn.Tables.Count > 0 && oDsReturn.Tables[0].Rows.Count > 0)
				{

					// For each supplied row, only the first user-level row with a matching
					// OBJECT_ID is used. Rows with no user-level entry are marked 2 (not
					// resolved) so that the group merge below can pick them up.
					for (int i = 0; i < oDsObjectAccess.Tables[0].Rows.Count; i++)
					{
						//For documents
						if (oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"].ToString().Length > 0)
						{
							iPermission = -1;
							//Works over the individual security columns - the bit fields
							if (oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"].ToString().Length > 0 &&
								oDsObjectAccess.Tables[0].Columns.Contains("OBJECT_RIGHTS"))
							{
								iRights = -1;
								sRightsColumn = string.Empty;
								sRightsMessageColumn = string.Empty;
								if (oDsObjectAccess.Tables[0].Rows[i]["OBJECT_RIGHTS"].ToString().Length > 0)
								{
									int.TryParse(oDsObjectAccess.Tables[0].Rows[i]["OBJECT_RIGHTS"].ToString(), out iRights);
								}
								SM_ColumnCreationForViewOrEdit(iObjectType, iObjectAccess, iRights, ref sRightsColumn,
															ref sRightsMessageColumn, CSecurity.SecurityAccessType.Object);

								// Ids that do not parse as a long match no user-level row.
								DataRow[] rows = long.TryParse(oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"].ToString(), out lObjectId) ?
									oDsReturn.Tables[0].Select("OBJECT_ID=" + lObjectId.ToString()) : null;
								if (rows != null && rows.Length > 0)
								{
									if (rows[0].Table.Columns.Contains(sRightsColumn))
									{
										if (rows[0][sRightsColumn].ToString().Length > 0)
										{
											oDsObjectAccess.Tables[0].Rows[i]["OBJECT_PERMISSION"] = System.Convert.ToInt32(rows[0][sRightsColumn].ToString());
											oDsObjectAccess.Tables[0].Rows[i]["GENEALOGY_STRING"] = rows[0]["GENEALOGY_STRING"];
											// Only values other than 1 get the denial message. A
											// value of 1 leaves any earlier SEC_MESSAGE in place.
											if (System.Convert.ToInt32(rows[0][sRightsColumn].ToString()) != 1)
											{
												oDsObjectAccess.Tables[0].Rows[i]["SEC_MESSAGE"] = sRightsMessageColumn.ToString();
											}
										}
									}
								}
								else
								{
									oDsObjectAccess.Tables[0].Rows[i]["OBJECT_PERMISSION"] = 2;
									oDsObjectAccess.Tables[0].Rows[i]["SEC_MESSAGE"] = sRightsMessageColumn.ToString();
								}
							}
							//Works over the individual genealogy objects
							else if (oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"].ToString().Length > 0)
							{
								DataRow[] rows = long.TryParse(oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"].ToString(), out lObjectId) ?
										oDsReturn.Tables[0].Select("OBJECT_ID=" + lObjectId.ToString()) : null;
								if (rows != null && rows.Length > 0)
								{
									if (rows[0].Table.Columns.Contains(sSingleIdentityColumn))
									{
										// If the value does not parse, TryParse sets iPermission
										// to 0, so an empty or null cell is written as a denial.
										int.TryParse(rows[0][sSingleIdentityColumn].ToString(), out iPermission);
										oDsObjectAccess.Tables[0].Rows[i]["OBJECT_PERMISSION"] = iPermission;
										oDsObjectAccess.Tables[0].Rows[i]["GENEALOGY_STRING"] = rows[0]["GENEALOGY_STRING"];
										if (iPermission == 0)
											oDsObjectAccess.Tables[0].Rows[i]["SEC_MESSAGE"] = sSingleDefaultMessage.ToString();
									}
								}
								else
								{
									oDsObjectAccess.Tables[0].Rows[i]["OBJECT_PERMISSION"] = 2;
									oDsObjectAccess.Tables[0].Rows[i]["SEC_MESSAGE"] = sSingleDefaultMessage.ToString();
								}
							}
						}
					}
				}
				else if (oDsReturn != null && oDsReturn.Tables.Count > 0 && oDsReturn.Tables[0].Rows.Count < 1)
				{
					// When the user has no rows at all, every row is marked 2 (not resolved) so
					// that the group merge below can pick it up.
					for (int i = 0; i < oDsObjectAccess.Tables[0].Rows.Count; i++)
					{
						if (oDsObjectAccess.Tables[0].Columns.Contains("OBJECT_RIGHTS"))
						{
							iRights = -1;
							sRightsColumn = string.Empty;
							sRightsMessageColumn = string.Empty;
							if (oDsObjectAccess.Tables[0].Rows[i]["OBJECT_RIGHTS"].ToString().Length > 0)
							{
								int.TryParse(oDsObjectAccess.Tables[0].Rows[i]["OBJECT_RIGHTS"].ToString(), out iRights);
							}
							SM_ColumnCreationForViewOrEdit(iObjectType, iObjectAccess, iRights, ref sRightsColumn,
														ref sRightsMessageColumn, CSecurity.SecurityAccessType.Object);
							oDsObjectAccess.Tables[0].Rows[i]["OBJECT_PERMISSION"] = 2;
							oDsObjectAccess.Tables[0].Rows[i]["SEC_MESSAGE"] = sRightsMessageColumn.ToString();
						}
						else
						{
							oDsObjectAccess.Tables[0].Rows[i]["OBJECT_PERMISSION"] = 2;
							oDsObjectAccess.Tables[0].Rows[i]["SEC_MESSAGE"] = sSingleDefaultMessage.ToString();
						}
					}
				}
				//Merging document security with document and user group security
				if (oDsReturn != null && oDsReturn.Tables.Count > 1 && oDsReturn.Tables[1].Rows.Count > 0)
				{
					// Group rights are applied only to rows still at 2. A user-level 0 or 1 is
					// never overridden by a group.
					DataRow[] rows = oDsObjectAccess.Tables[0].Select("OBJECT_PERMISSION = 2");
					if (rows != null && rows.Length > 0)
					{
						//If the permissions are not assigned for the object on the main security, we check the group access level.
						for (int j = 0; j < rows.Length; j++)
						{
							iPermissionReturn = -1;
							//Works over the individual security columns - the bit fields
							if (rows[j]["OBJECT_ID"].ToString().Length > 0 &&
								rows[j].Table.Columns.Contains("OBJECT_RIGHTS"))
							{
								iRights = -1;
								sRightsColumn = string.Empty;
								sRightsMessageColumn = string.Empty;
								if (rows[j]["OBJECT_RIGHTS"].ToString().Length > 0)
								{
									int.TryParse(rows[j]["OBJECT_RIGHTS"].ToString(), out iRights);
								}
								SM_ColumnCreationForViewOrEdit(iObjectType, iObjectAccess, iRights, ref sRightsColumn,
															ref sRightsMessageColumn, CSecurity.SecurityAccessType.Object);
								DataRow[] Datarows = long.TryParse(rows[j]["OBJECT_ID"].ToString(), out lObjectId) ?
									oDsReturn.Tables[1].Select("OBJECT_ID=" + lObjectId.ToString()) : new DataRow[0];

								// Exactly one group row is taken as it stands. An unparsable value
								// gives 0, so it becomes a denial.
								if (Datarows != null && Datarows.Length == 1)
								{
									if (Datarows[0].Table.Columns.Contains(sRightsColumn))
									{
										int.TryParse(Datarows[0][sRightsColumn].ToString(), out iPermissionReturn);
										rows[j]["OBJECT_PERMISSION"] = iPermissionReturn;
										rows[j]["GENEALOGY_STRING"] = Datarows[0]["GENEALOGY_STRING"];
										if (iPermissionReturn != 1)
											rows[j]["SEC_MESSAGE"] = sRightsMessageColumn.ToString();
									}
								}
								else if (Datarows.Length > 1)
								{
									//mered data table alone has security permissions
									DataSet userGroups = new DataSet();
									// The matching rows are merged into a new dataset so that
									// Select can run over just this document's group rows.
									userGroups.Merge(Datarows);
									userGroups.AcceptChanges();
									if (userGroups.Tables[0].Columns.Contains(sRightsColumn))
									{
										DataRow[] AllowDatarows = userGroups.Tables[0].Select(sRightsColumn + "= 1");
										if (AllowDatarows.Length == 0)
										{
											DataRow[] DenyDatarows = userGroups.Tables[0].Select(sRightsColumn + "= 0");
											if (DenyDatarows.Length == 0)
											{
												rows[j]["OBJECT_PERMISSION"] = 2;
												rows[j]["SEC_MESSAGE"] = sRightsMessageColumn.ToString();
											}
											//Setting OBJECT_PERMISSION=0 and message as permission denied.
											else
											{
												rows[j]["OBJECT_PERMISSION"] = 0;
												rows[j]["SEC_MESSAGE"] = sRightsMessageColumn.ToString();
											}
										}
										else
										{
											rows[j]["OBJECT_PERMISSION"] = (int)OBJECT_PERMISSION.GRANT;
											// The genealogy string comes from the first allowing
											// group row.
											rows[j]["GENEALOGY_STRING"] = AllowDatarows[0]["GENEALOGY_STRING"];
											rows[j]["SEC_MESSAGE"] = string.Empty;
										}
									}
								}
							}
							//Works over the individual genealogy objects
							else if (rows[j]["OBJECT_ID"].ToString().Length > 0)
							{
								DataRow[] Datarows = long.TryParse(rows[j]["OBJECT_ID"].ToString(), out lObjectId) ?
										oDsReturn.Tables[1].Select("OBJECT_ID=" + lObjectId.ToString()) : new DataRow[0];

								if (Datarows != null && Datarows.Length == 1)
								{
									if (Datarows[0].Table.Columns.Contains(sSingleIdentityColumn))
									{
										int.TryParse(Datarows[0][sSingleIdentityColumn].ToString(), out iPermissionReturn);
										rows[j]["GENEALOGY_STRING"] = Datarows[0]["GENEALOGY_STRING"];
										rows[j]["OBJECT_PERMISSION"] = iPermissionReturn;
										if (iPermissionReturn != 1)
											rows[j]["SEC_MESSAGE"] = sSingleDefaultMessage.ToString();
									}
								}
								else if (Datarows.Length > 1)
								{
									//merged data table alone has security permissions
									DataSet userGroups = new DataSet();
									userGroups.Merge(Datarows);
									userGroups.AcceptChanges();
									if (userGroups.Tables[0].Columns.Contains(sSingleIdentityColumn))
									{
										DataRow[] AllowAccessDatarows = userGroups.Tables[0].Select(sSingleIdentityColumn + "= 1");

										if (AllowAccessDatarows.Length == 0)
										{
											DataRow[] DenyDatarows = userGroups.Tables[0].Select(sSingleIdentityColumn + "= 0");
											if (DenyDatarows.Length == 0)
											{
												rows[j]["OBJECT_PERMISSION"] = 2;
												rows[j]["SEC_MESSAGE"] = sSingleDefaultMessage.ToString();
											}
											//Setting OBJECT_PERMISSION=0 and message as permission denied.
											else
											{
												rows[j]["OBJECT_PERMISSION"] = 0;
												rows[j]["SEC_MESSAGE"] = sSingleDefaultMessage.ToString();
											}
										}
										else
										{
											rows[j]["OBJECT_PERMISSION"] = (int)OBJECT_PERMISSION.GRANT;
											rows[j]["GENEALOGY_STRING"] = AllowAccessDatarows[0]["GENEALOGY_STRING"];
											rows[j]["SEC_MESSAGE"] = string.Empty;
										}
									}


								}
							}
						}
					}
					// Commits the edits so the rows passed in show no pending changes to the
					// caller.
					oDsObjectAccess.AcceptChanges();
				}
			}
			finally
			{
				aReturnArray = null;
				oDsReturn = null;
				sSingleIdentityColumn = null;
				sMultiIdentityColumn = null;
				sSingleDefaultMessage = null;
				sMultiDefaultMessage = null;
				sObjectIdentity = null;
				sObjectIdentitySQL = null;
				sReturnMessage = null;
				sRightsColumn = null;
				sRightsMessageColumn = null;
			}
		}
		/// <summary>
		/// The function validates a datatable containing genealogy references for any secured genealogy.
		/// For documents the column SEC_GENO_WF_RES of DP_LEVEL_DOC is read for each genealogy.
		/// </summary>
		/// <remarks>
		/// The data table must contain the columns named:
		/// <list type="bullet">
		/// <item>
		/// <term>GENO_KEY</term>
		/// <description>the genealogy identifier</description>
		/// </item>
		/// <item>
		/// <term>OBJECT_ID</term>
		/// <description>the document identifier</description>
		/// </item>
		/// </list>
		/// The result will be inserted in the column called SECURE_GENO rather than a return variable as
		/// it is intendended you use this in a bulk mode.
		/// </remarks>
		/// <param name="iObjectType"></param>
		/// <param name="oDsObjectAccess"></param>
		/// <param name="sLoginName"></param>
		/// <param name="iObjectAccess"></param>
		private void SM_CheckSecuredGenealogySecurity(NucleusEnumerators.Nucleus_Objects iObjectType, ref System.Data.DataSet oDsObjectAccess,
			string sLoginName, SecurityAccess iObjectAccess)
		{
			string[] aReturnArray = new string[2];
			string sFrom = string.Empty;
			string sColumnSelect = string.Empty;
			string sColumnToTest = string.Empty;
			StringBuilder oSB = new StringBuilder();
			string sGenoKeys = string.Empty;
			string sSQLExtra = string.Empty;
			string sReturnMessage = string.Empty;
			DataSet oReturnDataSet = new DataSet();
			DataRow[] oRows;
			int iDataAccessReturn = -1;
			long lGenoKey = 0;
			try
			{
				if (oDsObjectAccess != null)
				{
					if (oDsObjectAccess.Tables.Count < 1) return;
					if (oDsObjectAccess.Tables[0].Rows.Count < 1) return;

					if (oDsObjectAccess.Tables[0].Rows.Count > 0)
					{
						//indicates error in previous security evaluation
						oRows = oDsObjectAccess.Tables[0].Select("OBJECT_ID= -1");
						if (oRows != null && oRows.Length > 0) return;
					}

					// Only documents have a table and column to test. For any other type sFrom
					// stays empty and no rows are changed.
					switch (iObjectType)
					{
						case NucleusEnumerators.Nucleus_Objects.Document:
							sFrom = "DP_LEVEL_DOC";
							sColumnToTest = "SEC_GENO_WF_RES";
							break;
						default:
							break;
					}
					// GENO_KEY values that do not parse as a long are skipped. With two rows
					// holding 3 and 8 the filter is " WHERE GENO_KEY in(3,8)".
					if (oDsObjectAccess.Tables[0].Rows.Count == 1)	//If only one set of record is passed
					{
						if (long.TryParse(oDsObjectAccess.Tables[0].Rows[0]["GENO_KEY"].ToString(), out lGenoKey))
						{
							oSB.Append(lGenoKey.ToString());
							sSQLExtra = " WHERE GENO_KEY = " + oSB.ToString();
						}
					}
					else if (oDsObjectAccess.Tables[0].Rows.Count > 1)	//If multiple records are passed
					{
						for (int i = 0; i < oDsObjectAccess.Tables[0].Rows.Count; i++)
						{
							if (!long.TryParse(oDsObjectAccess.Tables[0].Rows[i]["GENO_KEY"].ToString(), out lGenoKey)) continue;
							if (oSB.Length == 0)
								oSB.Append(lGenoKey.ToString());
							else
								oSB.Append("," + lGenoKey.ToString());
						}
						if (oSB.Length > 0)
						{
							sSQLExtra = " WHERE GENO_KEY in(" + oSB.ToString() + ")";
						}
					}
					if (sSQLExtra.Length > 0 && sFrom.Length > 0 && sColumnToTest.Length > 0)
					{
						aReturnArray[0] = "*," + "SELECT " + sColumnToTest + ",GENO_KEY FROM " + sFrom + sSQLExtra;
						iDataAccessReturn = oTools.GetData(oTools.Native, aReturnArray, ref oReturnDataSet, ref sReturnMessage);
						// A return code other than 1, or an empty result, leaves SECURE_GENO
						// untouched and raises no error.
						if (!(iDataAccessReturn == 1 && oReturnDataSet != null && oReturnDataSet.Tables.Count >= 1 && oReturnDataSet.Tables[0].Rows.Count >= 1))
						{
							return;
						}
						for (int j = 0; j < oDsObjectAccess.Tables[0].Rows.Count; j++)
						{
							if (oDsObjectAccess.Tables[0].Rows[j]["GENO_KEY"].ToString().Length > 0)
							{
								// SECURE_GENO is written as the string form of the first matching
								// row's SEC_GENO_WF_RES. Rows with no match keep their current
								// value.
								if (!long.TryParse(oDsObjectAccess.Tables[0].Rows[j]["GENO_KEY"].ToString(), out lGenoKey)) continue;
								oRows = oReturnDataSet.Tables[0].Select("GENO_KEY =" + lGenoKey.ToString());
								if (oRows != null && oRows.Length > 0)
								{
									if (oRows[0].Table.Columns.Contains(sColumnToTest))
									{
										oDsObjectAccess.Tables[0].Rows[j]["SECURE_GENO"] = oRows[0][sColumnToTest].ToString();
									}
								}
							}
						}
					}
				}
			}
			finally
			{
				aReturnArray = null;
				oReturnDataSet = null;
				sFrom = null;
				sColumnSelect = null;
				sColumnToTest = null;
				oSB = null;
				sGenoKeys = null;
				sSQLExtra = null;
				sReturnMessage = null;
			}
		}
		/// <summary>
		/// Function marks in the column IS_WF_RES whether the user is listed in the resource list of the workflow run
		/// given in WF_RUN_ID. It ignores if the workflow is active or not.
		/// No security is applied at the group level when attempting this security call.
		/// </summary>
		/// <param name="iObjectType"></param>
		/// <param name="oDsObjectAccess"></param>
		/// <param name="sLoginName"></param>
		private void WF_IsUserInActiveWFResource(Shared.NucleusEnumerators.Nucleus_Objects iObjectType, ref SData.DataSet oDsObjectAccess,
											string sLoginName)
		{
			string[] aReturnArray = new string[2];
			string sReturnMessage = string.Empty;
			string sIntMessageFlow = string.Empty;
			StringBuilder oSB = new StringBuilder();
			string sSQLExtra = string.Empty;
			string sMessage = string.Empty;
			DataSet oReturnDataSet = new DataSet();
			int iDataAccessReturn = -1;
			DataRow[] oRows;
			long lRunId = 0;
			try
			{
				if (oDsObjectAccess != null)
				{
					if (oDsObjectAccess.Tables.Count < 1) return;
					if (oDsObjectAccess.Tables[0].Rows.Count < 1) return;

					if (oDsObjectAccess.Tables[0].Rows.Count > 0)
					{
						//indicates error in previous security evaluation
						oRows = oDsObjectAccess.Tables[0].Select("OBJECT_ID= -1");
						if (oRows != null && oRows.Length > 0) return;
					}

					// WF_RUN_ID values that do not parse are skipped. If none parse, no query runs
					// and no row is changed.
					if (oDsObjectAccess.Tables[0].Rows.Count == 1)	//If only one set of record is passed
					{
						if (long.TryParse(oDsObjectAccess.Tables[0].Rows[0]["WF_RUN_ID"].ToString(), out lRunId))
							oSB.Append(lRunId.ToString());
						if (oSB.Length > 0) sSQLExtra = "RUN_ID = " + oSB.ToString();
					}
					else if (oDsObjectAccess.Tables[0].Rows.Count > 1)	//If multiple records are passed
					{
						for (int i = 0; i < oDsObjectAccess.Tables[0].Rows.Count; i++)
						{
							if (!long.TryParse(oDsObjectAccess.Tables[0].Rows[i]["WF_RUN_ID"].ToString(), out lRunId)) continue;
							if (oSB.Length == 0)
								oSB.Append(lRunId.ToString());
							else
								oSB.Append("," + lRunId.ToString());
						}
						if (oSB.Length > 0) sSQLExtra = "RUN_ID in(" + oSB.ToString() + ")";
					}

					if (sSQLExtra.Length > 0)
					{
						// The concatenation leaves no space before AND, so the statement reads
						// "RUN_ID = 7AND LOGIN_NAME". Unlike the document queries, the login is
						// compared without upper-casing.
						aReturnArray[0] = "*,SELECT RUN_ID,LOGIN_NAME FROM WF_RUN_STAGE_RES_LIST WHERE " + sSQLExtra + "AND LOGIN_NAME = N'" + oTools.CompileSQL(sLoginName) + "'";
						iDataAccessReturn = oTools.GetData(oTools.Native, aReturnArray, ref oReturnDataSet, ref sReturnMessage);
						// An empty result with no message returns quietly and leaves every row as
						// it is. It is not treated as a denial of every row; an exception is
						// raised only when GetData reports a message.
						if (!(iDataAccessReturn == 1 && oReturnDataSet != null && oReturnDataSet.Tables.Count >= 1 && oReturnDataSet.Tables[0].Rows.Count >= 1))
						{
							if (sReturnMessage.Length > 0) throw new Exception("Failed to read workflow details. ERROR :" + sReturnMessage);
							return;
						}
						for (int j = 0; j < oDsObjectAccess.Tables[0].Rows.Count; j++)
						{
							if (oDsObjectAccess.Tables[0].Rows[j]["WF_RUN_ID"].ToString().Length > 0)
							{
								// Any row whose run appears in the result for this login is
								// allowed, and this overrides any OBJECT_PERMISSION set earlier.
								// Rows with a run id that is not listed are forced to 0 with the
								// genealogy-level denial message.
								if (!long.TryParse(oDsObjectAccess.Tables[0].Rows[j]["WF_RUN_ID"].ToString(), out lRunId)) continue;
								oRows = oReturnDataSet.Tables[0].Select("RUN_ID =" + lRunId.ToString() + "AND LOGIN_NAME ='" + oTools.CompileSQL(sLoginName) + "'");
								if (oRows != null && oRows.Length > 0)
								{
									oDsObjectAccess.Tables[0].Rows[j]["IS_WF_RES"] = 1;
									oDsObjectAccess.Tables[0].Rows[j]["OBJECT_PERMISSION"] = (int)OBJECT_PERMISSION.GRANT;
									oDsObjectAccess.Tables[0].Rows[j]["SEC_MESSAGE"] = string.Empty;
								}
								//Denying if no security
								else
								{
									oDsObjectAccess.Tables[0].Rows[j]["IS_WF_RES"] = 0;
									oDsObjectAccess.Tables[0].Rows[j]["OBJECT_PERMISSION"] = 0;
									oDsObjectAccess.Tables[0].Rows[j]["SEC_MESSAGE"] = "You do not have the security permission to View in the genealogy level";
								}
							}
						}
					}
				}
			}
			finally
			{
				aReturnArray = null;
				oReturnDataSet = null;
				sReturnMessage = null;
				sIntMessageFlow = null;
				oSB = null;
				sSQLExtra = null;
				sMessage = null;
				oRows = null;
			}
		}

		#endregion
	}
}
