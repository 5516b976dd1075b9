/*
 * Checks discount codes and branch credentials against a remote discount service and turns each
 * outcome into a DiscountCloudVerificationResult paired with the fetched data. Each public method
 * checks and sets a shared busy flag, runs its private counterpart, then clears the flag. Only one
 * request is therefore in progress at a time, and a caller arriving meanwhile gets NetworkBusy
 * with a null payload. The private methods fetch a token, query the service and map exceptions to
 * error results. IsCommunicationOk turns any result into a display message and a success flag.
 */
using RenleZo.Client.Model;
using System;
using System.Collections.Generic;

namespace RenleZo.Client
{
    /// <summary>
    /// Connection settings passed by value to every call; Host is sent both to the token request
    /// and to the lookup that follows it.
    /// </summary>
    public struct DiscountCloudLoginInfo
    {
        public string Host;
        public string Username;
        public string Password;
        public string BranchGuid;
    }

    /// <summary>
    /// Outcome of a call; only Successful counts as success in IsCommunicationOk, and every value
    /// has a message in the table built by the static constructor.
    /// </summary>
    public enum DiscountCloudVerificationResult
    {
        Successful,
        ConnectionError,
        AuthenticationError,
        InvalidBranch,
        InvalidCode,
        AlreadyUsedCode,
        TooEarly,
        TooLate,
        OutOfTimeRange,
        NetworkBusy

    }

    public static class DiscountCloudWrapper
    {
        /// <summary>
        /// Set while a public call is running; a second public call made before it clears returns
        /// NetworkBusy instead of contacting the service.
        /// </summary>
        private static bool _lock;

        /// <summary>
        /// Message text for each result value, read by IsCommunicationOk.
        /// </summary>
        private static Dictionary<DiscountCloudVerificationResult, string> _persianError;

        static DiscountCloudWrapper()
        {
            _persianError = new Dictionary<DiscountCloudVerificationResult, string>
            {
        {DiscountCloudVerificationResult.AlreadyUsedCode, "کد تخفیف استفاده شده" },
        {DiscountCloudVerificationResult.Successful, "ارتباط با موفقیت برقرار شد" },
        {DiscountCloudVerificationResult.AuthenticationError, "خطای احراز هویت" },
        {DiscountCloudVerificationResult.ConnectionError, "خطای برقراری ارتباط" },
        {DiscountCloudVerificationResult.InvalidBranch, "کد شعبه نامعتبر" },
        {DiscountCloudVerificationResult.InvalidCode, "کد تخفیف نامعتبر" },
        {DiscountCloudVerificationResult.NetworkBusy, "خطای شبکه" },
        {DiscountCloudVerificationResult.OutOfTimeRange, "خطای محدوده زمانی" },
        {DiscountCloudVerificationResult.TooEarly, "زمان استفاده هنوز شروع نشده" },
        {DiscountCloudVerificationResult.TooLate, "زمان استفاده از این کد گذشته" }
      };
        }

        /// <summary>
        /// Validates a code for the branch in login, or returns NetworkBusy at once if another call
        /// holds the flag. The private call catches every exception inside its try block, so the
        /// flag is cleared on each path.
        /// </summary>
        public static Tuple<DiscountCloudVerificationResult, DiscountCodeViewModel> GetDiscountCodeStatus(DiscountCloudLoginInfo login, string code)
        {
            if (_lock)
                return new Tuple<DiscountCloudVerificationResult, DiscountCodeViewModel>(DiscountCloudVerificationResult.NetworkBusy, null);
            _lock = true;
            var res = getDiscountCodeStatus(login, code);
            _lock = false;
            return res;
        }

        private static Tuple<DiscountCloudVerificationResult, DiscountCodeViewModel> getDiscountCodeStatus(DiscountCloudLoginInfo login, string code)
        {
            // Declared outside the try so the catch blocks can return whatever was fetched before
            // an exception, which may still be null.
            DiscountCodeViewModel dcl = null;
            try
            {
                // A fresh token is requested on every call and passed straight into the lookup, so
                // a failure in either lands in the same catch blocks.
                dcl = AccessToDiscountCloud.GetDetailsByCodeAndBranchId(AccessToDiscountCloud.GetToken(login.Username, login.Password, login.Host),
                                                                        login.Host,
                                                                        login.BranchGuid,
                                                                        code);
                // A null lookup result means the service returned no such code for this branch.
                if (dcl == null)
                    return new Tuple<DiscountCloudVerificationResult, DiscountCodeViewModel>(DiscountCloudVerificationResult.InvalidCode, null);

                // Checks run in a fixed order and the first failing one decides the result, so an
                // expired code that is also used reports TooLate. Only date parts of the server
                // clock are compared: a group starting on a given day accepts the code from
                // midnight that day.
                if (dcl.ServerDateTime.Date < dcl.DiscountGroup.StartDate.Date)
                    return new Tuple<DiscountCloudVerificationResult, DiscountCodeViewModel>(DiscountCloudVerificationResult.TooEarly, dcl);

                // Either the group end date or the code's own expiry can reject; a code expiring
                // on a given day stays valid for all of that day.
                if (dcl.ServerDateTime.Date > dcl.DiscountGroup.EndDate.Date || dcl.ServerDateTime.Date > dcl.DiscountCode.ExpireDate.Date)
                    return new Tuple<DiscountCloudVerificationResult, DiscountCodeViewModel>(DiscountCloudVerificationResult.TooLate, dcl);

                // Equal start and end times mean no daily window. Otherwise the server time of day
                // must fall inside it, bounds included: with 08:00 to 20:00, 21:30 gives
                // OutOfTimeRange and 20:00 passes.
                if (dcl.DiscountGroup.StartTime != dcl.DiscountGroup.EndTime)
                    if (dcl.ServerDateTime.TimeOfDay < dcl.DiscountGroup.StartTime || dcl.ServerDateTime.TimeOfDay > dcl.DiscountGroup.EndTime)
                        return new Tuple<DiscountCloudVerificationResult, DiscountCodeViewModel>(DiscountCloudVerificationResult.OutOfTimeRange, dcl);

                // The used flag is checked last, after all time rules have passed.
                if (dcl.DiscountCode.Used)
                    return new Tuple<DiscountCloudVerificationResult, DiscountCodeViewModel>(DiscountCloudVerificationResult.AlreadyUsedCode, dcl);
            }
            catch (KeyNotFoundException)
            {
                // A KeyNotFoundException from any step is reported as an authentication failure,
                // returning dcl as far as it was fetched.
                return new Tuple<DiscountCloudVerificationResult, DiscountCodeViewModel>(DiscountCloudVerificationResult.AuthenticationError, dcl);
            }
            catch
            {
                // Every other exception is reported as a connection failure.
                return new Tuple<DiscountCloudVerificationResult, DiscountCodeViewModel>(DiscountCloudVerificationResult.ConnectionError, dcl);
            }

            // Reached only when no check returned early.
            return new Tuple<DiscountCloudVerificationResult, DiscountCodeViewModel>(DiscountCloudVerificationResult.Successful, dcl);
        }

        /// <summary>
        /// Same busy-flag wrapper as GetDiscountCodeStatus, around the variant that looks the code
        /// up with GetinfoByCodeAndBranchId.
        /// </summary>
        public static Tuple<DiscountCloudVerificationResult, DiscountCodeViewModel> GetDiscountCodeStatusInfo(DiscountCloudLoginInfo login, string code)
        {
            if (_lock)
                return new Tuple<DiscountCloudVerificationResult, DiscountCodeViewModel>(DiscountCloudVerificationResult.NetworkBusy, null);
            _lock = true;
            var res = getDiscountCodeStatusInfo(login, code);
            _lock = false;
            return res;
        }

        /// <summary>
        /// Applies the same checks in the same order as getDiscountCodeStatus; only the service
        /// lookup differs, so a change to one rule belongs in both.
        /// </summary>
        private static Tuple<DiscountCloudVerificationResult, DiscountCodeViewModel> getDiscountCodeStatusInfo(DiscountCloudLoginInfo login, string code)
        {
            DiscountCodeViewModel dcl = null;
            try
            {
                dcl = AccessToDiscountCloud.GetinfoByCodeAndBranchId(AccessToDiscountCloud.GetToken(login.Username, login.Password, login.Host),
                                                                        login.Host,
                                                                        login.BranchGuid,
                                                                        code);
                if (dcl == null)
                    return new Tuple<DiscountCloudVerificationResult, DiscountCodeViewModel>(DiscountCloudVerificationResult.InvalidCode, null);

                if (dcl.ServerDateTime.Date < dcl.DiscountGroup.StartDate.Date)
                    return new Tuple<DiscountCloudVerificationResult, DiscountCodeViewModel>(DiscountCloudVerificationResult.TooEarly, dcl);

                if (dcl.ServerDateTime.Date > dcl.DiscountGroup.EndDate.Date || dcl.ServerDateTime.Date > dcl.DiscountCode.ExpireDate.Date)
                    return new Tuple<DiscountCloudVerificationResult, DiscountCodeViewModel>(DiscountCloudVerificationResult.TooLate, dcl);

                if (dcl.DiscountGroup.StartTime != dcl.DiscountGroup.EndTime)
                    if (dcl.ServerDateTime.TimeOfDay < dcl.DiscountGroup.StartTime || dcl.ServerDateTime.TimeOfDay > dcl.DiscountGroup.EndTime)
                        return new Tuple<DiscountCloudVerificationResult, DiscountCodeViewModel>(DiscountCloudVerificationResult.OutOfTimeRange, dcl);

                if (dcl.DiscountCode.Used)
                    return new Tuple<DiscountCloudVerificationResult, DiscountCodeViewModel>(DiscountCloudVerificationResult.AlreadyUsedCode, dcl);
            }
            catch (KeyNotFoundException)
            {
                return new Tuple<DiscountCloudVerificationResult, DiscountCodeViewModel>(DiscountCloudVerificationResult.AuthenticationError, dcl);
            }
            catch
            {
                return new Tuple<DiscountCloudVerificationResult, DiscountCodeViewModel>(DiscountCloudVerificationResult.ConnectionError, dcl);
            }

            return new Tuple<DiscountCloudVerificationResult, DiscountCodeViewModel>(DiscountCloudVerificationResult.Successful, dcl);
        }

        /// <summary>
        /// Verifies credentials and branch id by fetching the branch, under the same busy flag as
        /// the code checks.
        /// </summary>
        public static Tuple<DiscountCloudVerificationResult, Branch> TestConnection(DiscountCloudLoginInfo login)
        {
            if (_lock)
                return new Tuple<DiscountCloudVerificationResult, Branch>(DiscountCloudVerificationResult.NetworkBusy, null);
            _lock = true;
            var res = testConnection(login);
            _lock = false;
            return res;
        }

        private static Tuple<DiscountCloudVerificationResult, Branch> testConnection(DiscountCloudLoginInfo login)
        {
            try
            {
                Branch b = AccessToDiscountCloud.GetBranchByGuid(AccessToDiscountCloud.GetToken(login.Username, login.Password, login.Host),
                                                              login.Host,
                                                              login.BranchGuid);

                // A token that works but an unknown branch gives InvalidBranch; on success the
                // fetched Branch is returned with the result.
                if (b == null)
                    return new Tuple<DiscountCloudVerificationResult, Branch>(DiscountCloudVerificationResult.InvalidBranch, null);
                return new Tuple<DiscountCloudVerificationResult, Branch>(DiscountCloudVerificationResult.Successful, b);

            }
            catch (KeyNotFoundException)
            {
                // Unlike the code checks, error results here never carry data.
                return new Tuple<DiscountCloudVerificationResult, Branch>(DiscountCloudVerificationResult.AuthenticationError, null);
            }
            catch
            {
                return new Tuple<DiscountCloudVerificationResult, Branch>(DiscountCloudVerificationResult.ConnectionError, null);

            }
        }

        /// <summary>
        /// Always sets message, including for Successful; the fallback text is used only for values
        /// outside the ten in the table, such as an integer cast to the enum. Returns true only for
        /// Successful.
        /// </summary>
        public static bool IsCommunicationOk(DiscountCloudVerificationResult result, out string message)
        {
            if (_persianError.ContainsKey(result))
                message = _persianError[result];
            else
                message = "خطای ناشناس";


            return result == DiscountCloudVerificationResult.Successful;
        }
    }
}
