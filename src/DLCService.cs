/*
 * Routes DLC install checks and festival-DLC enable state through static delegates assigned
 * elsewhere. Each query returns false while its delegate is unset, and the save-change call does
 * nothing, so callers can run before any implementation is wired.
 */
using System;

namespace Undying {
    public static class DLCService {
        public static Func<FestivalDlc, bool> CheckFesDlcInstalledImpl;

        public static bool CheckFesDlcInstalled(FestivalDlc dlcName) {
            // && short-circuits, so the delegate is invoked only when it is assigned.
            return CheckFesDlcInstalledImpl != null && CheckFesDlcInstalledImpl.Invoke(dlcName);
        }

        public static Func<FestivalDlc, bool> CheckFesDlcEnableImpl;

        public static bool CheckFesDlcEnable(FestivalDlc fesDlc) {
            return CheckFesDlcEnableImpl != null && CheckFesDlcEnableImpl.Invoke(fesDlc);
        }

        public static Action<FestivalDlc, bool> ChangeFesDlcEnableSaveImpl;

        public static void ChangeFesDlcEnableSave(FestivalDlc fes, bool toEnable) {
            ChangeFesDlcEnableSaveImpl?.Invoke(fes, toEnable);
        }

        public static Func<uint, bool> CheckDlcInstalledImpl;

        /// <summary>
        /// Goes through EditorDlcCheck rather than invoking the delegate inline; the null fallback
        /// lives there.
        /// </summary>
        public static bool CheckDlcInstalled(uint dlcId) => EditorDlcCheck(dlcId);

        private static bool EditorDlcCheck(uint dlcId) {
            if (CheckDlcInstalledImpl == null) {
                return false;
            }

            return CheckDlcInstalledImpl.Invoke(dlcId);
        }
    }
}
