/*
 * Static accounting state and checks backed by SQL Server. LoadAccountingSettings fills the active
 * financial year and fixed check account and status IDs. CanAddArticles, the CanUnsave family and
 * HasPermissionToUnsave decide whether bills may be added or reversed. All database calls share
 * one static SqlConnection: each sets its connection string from CurrentSettings.ConnectionString,
 * opens it if needed and closes it in a finally block. Failures are caught and turned into return
 * codes, false or a zero year ID rather than exceptions.
 */
using Zennenex.POS.SettingController.Business.Services;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace Zennenex.POS.SettingController.Business.Services
{
	public static class AccountingSettings
	{
		/// <summary>
		/// Stays 0 when no active year row exists or the load failed, so callers can test it for
		/// "no active year".
		/// </summary>
		public static int ActiveFinancialYearID = 0;
		public static DateTime FinancialYearStartDate;
		public static DateTime FinancialYearEndDate;
		public static bool FinancialYearIsEnded = false;
		private static SqlConnection sqlConnection1 = new SqlConnection();
		public static int IncomingCheckAccountID;
		public static int OutgoingCheckAccountID;
		public static int BaseIncomingCheckStatus;
		public static int BaseOutgoingCheckStatus;

		public static void LoadAccountingSettings()
		{
			// These fixed values are assigned before the query, so they are set even if the
			// database call fails.
			IncomingCheckAccountID = 3;
			OutgoingCheckAccountID = 4;
			BaseIncomingCheckStatus = 1;
			BaseOutgoingCheckStatus = 7;
			sqlConnection1.ConnectionString = CurrentSettings.ConnectionString;
			SqlCommand command = new SqlCommand("GET_ACTIVE_FINANCIAL_YEAR_INFO", sqlConnection1);
			command.CommandType = CommandType.StoredProcedure;
			if (sqlConnection1.State != ConnectionState.Open)
			{
				sqlConnection1.Open();
			}
			try
			{
				SqlDataReader rdr = command.ExecuteReader();
				// With no row only the ID is reset; the start date, end date and ended flag keep
				// whatever they held before.
				if (!rdr.HasRows)
				{
					ActiveFinancialYearID = 0;
					rdr.Close();
					return;
				}
				rdr.Read();
				// Each column is parsed from its string form. A parse error jumps to the catch,
				// which sets the ID back to 0 even if some fields were already overwritten.
				ActiveFinancialYearID = int.Parse(rdr["FINANCIAL_YEAR_ID"].ToString());
				FinancialYearStartDate = DateTime.Parse(rdr["FINANCIAL_YEAR_STARTDATE_DT"].ToString());
				FinancialYearEndDate = DateTime.Parse(rdr["FINANCIAL_YEAR_ENDDATE_DT"].ToString());
				FinancialYearIsEnded = bool.Parse(rdr["FINANCIAL_YAER_IS_ENDED"].ToString());
				rdr.Close();
				return;
			}
			catch
			{
				ActiveFinancialYearID = 0;
				return;
			}
			finally
			{
				sqlConnection1.Close();
			}
		}

		/// <summary>
		/// Returns 1 when bills may be added on the date, 3 when no bill exists for it, 2 when all
		/// its bills are saved, and 4 when the query fails. Only 2, 3 and 4 set errorMessage.
		/// Example: a row (0, 5, 0) skips the first two tests, and column 2 being 0 gives 3.
		/// </summary>
		public static int CanAddArticles(DateTime date, ref string errorMessage)
		{
			SqlCommand command = new SqlCommand();
			sqlConnection1.ConnectionString = CurrentSettings.ConnectionString;
			command.Connection = sqlConnection1;
			command.CommandType = CommandType.StoredProcedure;
			command.CommandText = "GET_ACCOUNTING_BILL_AVAILABLITY";
			command.Parameters.AddWithValue("@DATE", date);
			SqlDataReader dr = null;
			int result;
			try
			{
				if (sqlConnection1.State != ConnectionState.Open)
				{
					sqlConnection1.Open();
				}
				dr = command.ExecuteReader();
				// The Read result is not checked; with no row, dr[0] throws and the catch returns
				// 4.
				dr.Read();
				if ((int)dr[0] == 1)
				{
					result = 1;
				}
				else
				{
					if ((int)dr[1] == 0)
					{
						result = 1;
					}
					else
					{
						if ((int)dr[2] == 0)
						{
							errorMessage = "سند حسابداری به تاریخ " + CurrentSettings.getJalaliDatePartStr(date) + " وجود ندارد\nشما نمی توانید در این تاریخ سندی ثبت کنید";
							result = 3;
						}
						else
						{
							errorMessage = "تمام سندهای مربوط به تاریخ " + CurrentSettings.getJalaliDatePartStr(date) + " ثبت شده اند.\n  شما باید یکی از سند های مربوط به تاریخ " + CurrentSettings.getJalaliDatePartStr(date) + " را برگشت بزنید";
							result = 2;
						}
					}
				}
			}
			catch
			{
				errorMessage = "برنامه نمی تواند اسناد را ثبت کند";
				result = 4;
			}
			finally
			{
				if (dr != null)
				{
					dr.Close();
				}
				sqlConnection1.Close();
			}
			return result;
		}

		/// <summary>
		/// factureTypeFunction is concatenated into the SQL text as a table-valued function name,
		/// so it is limited to letters, digits, '_', '.', '[' and ']'. The ID goes in as a
		/// parameter. Returns true only when the first column of the first row is 1; a rejected
		/// name or any error gives false.
		/// </summary>
		public static bool CanUnsaveFacture(int factureID, string factureTypeFunction)
		{
			if (factureTypeFunction == null || !Regex.IsMatch(factureTypeFunction, @"^[A-Za-z0-9_\.\[\]]+$"))
			{
				return false;
			}
			SqlCommand command = new SqlCommand();
			sqlConnection1.ConnectionString = CurrentSettings.ConnectionString;
			command.Connection = sqlConnection1;
			command.CommandType = CommandType.Text;
			command.CommandText = "SELECT * FROM " + factureTypeFunction + "(@FACTURE_ID)";
			command.Parameters.AddWithValue("@FACTURE_ID", factureID);
			SqlDataReader dr = null;
			bool result;
			try
			{
				if (sqlConnection1.State != ConnectionState.Open)
				{
					sqlConnection1.Open();
				}
				dr = command.ExecuteReader();
				dr.Read();
				if ((int)dr[0] == 1)
				{
					result = true;
				}
				else
				{
					result = false;
				}
			}
			catch
			{
				result = false;
			}
			finally
			{
				if (dr != null)
				{
					dr.Close();
				}
				sqlConnection1.Close();
			}
			return result;
		}

		/// <summary>
		/// Each wrapper below passes one fixed function name to CanUnsaveFacture.
		/// </summary>
		public static bool CanUnsavePurchaseFacture(int purchaseFactureID)
		{
			return AccountingSettings.CanUnsaveFacture(purchaseFactureID, "dbo.fnCAN_UNSAVE_PURCHASE_FACTURE");
		}

		public static bool CanUnsaveReturnPurchaseFacture(int returnPurchaseFactureID)
		{
			return AccountingSettings.CanUnsaveFacture(returnPurchaseFactureID, "dbo.fnCAN_UNSAVE_RETURN_PURCHASE_FACTURE");
		}

		public static bool CanUnsaveCostFacture(int costFactureID)
		{
			return AccountingSettings.CanUnsaveFacture(costFactureID, "dbo.fnCAN_UNSAVE_COST_FACTURE");
		}

		public static bool CanUnsaveExitAssignment(int exitAssignmentFactureID)
		{
			return AccountingSettings.CanUnsaveFacture(exitAssignmentFactureID, "dbo.fnCAN_UNSAVE_EXIT_ASSIGNMENT");
		}

		public static bool CanUnsaveUtilizableExitAssignment(int utilizableExitAssignmentID)
		{
			return AccountingSettings.CanUnsaveFacture(utilizableExitAssignmentID, "dbo.fnCAN_UNSAVE_UTILIZABLE_EXIT_ASSIGNMENT");
		}

		public static bool HasPermissionToUnsave(DateTime billDateTime)
		{
			// The bill date is cut to midnight and compared with 23:59:59 today. With a limit of 3
			// and a bill on the 10th, the 10th plus 3 days is the 13th 00:00. On the 12th that is
			// not earlier, so the result is true. On the 13th it is earlier, so the result is
			// false. A limit of 0 therefore refuses any bill dated today or earlier.
			billDateTime = new DateTime(billDateTime.Year, billDateTime.Month, billDateTime.Day, 0, 0, 0);
			DateTime date2Check = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);
			bool result;
			if (!CurrentSettings.CheckUnsaveAccountingBillsDayLimit)
			{
				result = true;
			}
			else
			{
				// Permission 61 bypasses the day limit entirely.
				if (CurrentSettings.CurrentUser.HasThisPermission(61))
				{
					result = true;
				}
				else
				{
					result = !(billDateTime.AddDays((double)CurrentSettings.UnsaveAccountingBillsDayLimit) < date2Check);
				}
			}
			return result;
		}
	}
}
