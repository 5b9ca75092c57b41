/*
 * Wraps the store-page and login-user calls in null-guarded delegates, so both work before an
 * implementation exists: the store-page call does nothing and the login data comes back empty.
 */
using System;

namespace Undying
{
    public static class PlatformService
    {
        public static Action<string> StorePageImpl;
        public static void StorePage(string storeId) {
            if (StorePageImpl != null)
                StorePageImpl(storeId);
        }

        public static Func<(string, string, string)> GetLoginUserDataImpl;
        public static (string, string, string) GetLoginUserData() {
            if(GetLoginUserDataImpl != null)
                return GetLoginUserDataImpl();
            // All three elements are empty strings rather than null, so callers can read each one
            // without a null check.
            return ("", "", "");
        }
    }
}
