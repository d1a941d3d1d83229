/*
 * Tracks a device's password, lock flag and lock settings for three levels, and keeps the bindable
 * LockStateIcon in step with them. Setting Password or IsLocked always recomputes the icon, which
 * notifies listeners only when it actually changes.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;

namespace XF_CoreShared
{
    public class SecurityInfo : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        /// <summary>
        /// Stored by reference, so editing the array's characters in place does not recompute
        /// LockStateIcon; only assigning Password does.
        /// </summary>
        private Char[] password;
        public Char[] Password
        {
            get { return password; }
            set
            {
                password = value;
                LockStateIcon = GetDeviceLockState();
            }
        }
        public LockStruct lock_functions_manlvl;
        public LockStruct lock_functions_pswdlvl;
        public LockStruct lock_functions_advlvl;
        private bool bLock;
        public bool IsLocked
        {
            get { return bLock; }
            set
            {
                bLock = value;
                LockStateIcon = GetDeviceLockState();
            }
        }
        public int LCDpswd;

        private DeviceLockStateIcon lockstateicon;
        public DeviceLockStateIcon LockStateIcon
        {
            get { return lockstateicon; }
            set
            {
                if (lockstateicon != value)
                {
                    lockstateicon = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("LockStateIcon"));
                }
            }
        }

        /// <summary>
        /// The icon is computed from the new 6-character buffer and the default unlocked flag, so
        /// it holds a value before any assignment.
        /// </summary>
        public SecurityInfo()
        {
            password = new Char[6];
            lock_functions_manlvl = new LockStruct();
            lock_functions_pswdlvl = new LockStruct();
            lock_functions_advlvl = new LockStruct();
            LockStateIcon = GetDeviceLockState();
        }

        /// <summary>
        /// Password state wins over the lock flag. When Utility.PswdIsSet reports no password, the
        /// icon is NoSet even if IsLocked is true; Locked needs both a set password and the flag.
        /// </summary>
        private DeviceLockStateIcon GetDeviceLockState()
        {
            DeviceLockStateIcon lock_icon_state = DeviceLockStateIcon.NoSet;

            if (!Utility.PswdIsSet(Password))
            {
                lock_icon_state = DeviceLockStateIcon.NoSet;
            }
            else if (IsLocked)
            {
                lock_icon_state = DeviceLockStateIcon.Locked;
            }
            else
            {
                lock_icon_state = DeviceLockStateIcon.Unlocked;
            }

            return lock_icon_state;
        }
    }
}
