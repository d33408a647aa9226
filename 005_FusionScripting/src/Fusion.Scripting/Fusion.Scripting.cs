/*
 * Wraps native scripting objects in managed classes that share one pattern: each keeps a raw
 * pointer to its native object, a dictionary of dependent objects keyed by native address, and a
 * Dispose override that runs Cleanup before handing off to the base class. Subscribe and
 * Unsubscribe keep that dictionary free of duplicate addresses. Two of the classes,
 * NamedViewExportSettings and PostProcessSettings, allocate and construct their native object in
 * the constructor and pass the pointer both to their own field and to Base through SetScriptObj.
 * ConnectDatabase converts int arrays to typed enum lists and back around a list-based overload.
 * The three named-view subclasses keep their own fields, and their disposal runs through
 * NamedViewSettings before it reaches Base.
 */
namespace Fusion.Scripting
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Collections.Generic;

    public partial class ProgressDialog : Base, ISubscribable, IDisposable
    {
        /// <summary>
        /// Raw pointer to the native progress-bar object; a pointer field starts as null, so
        /// GetScriptObj returns null until it is set.
        /// </summary>
        private unsafe CffSSProgressBar* fScriptObj;
        /// <summary>
        /// Maps a native object's address to the managed object that depends on it; while this is
        /// null, Subscribe and Unsubscribe return without doing anything.
        /// </summary>
        private Dictionary<IntPtr, IDisposable> fDependencies;
        private ISubscribable fSubscriber;
        /// <summary>
        /// Explicit-disposal path: runs Cleanup, and Dispose calls base.Dispose(true) after it even
        /// if Cleanup throws.
        /// </summary>
        private void OnDispose()
        {
            this.Cleanup();
        }

        /// <summary>
        /// Finalizer path: runs Cleanup, then tells the runtime not to call the finalizer for this
        /// object again.
        /// </summary>
        private void OnFinalize()
        {
            this.Cleanup();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Returns the stored pointer as is, with no null check; the field keeps its value, so the
        /// caller and this wrapper then hold the same address.
        /// </summary>
        internal unsafe CffSSProgressBar* GetScriptObj()
        {
            return fScriptObj;
        }

        /// <summary>
        /// Records dependency under scriptObj's address. A second call with the same address keeps
        /// the first entry: subscribing A and then B for one pointer leaves A mapped. The
        /// ContainsKey test is what stops Dictionary.Add from throwing ArgumentException on that
        /// duplicate.
        /// </summary>
        public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj)
        {
            var num = 0;
            if (fDependencies != null)
            {
                var dependencies = fDependencies;
                // IntPtr compares by address, so two IntPtr values built from the same native
                // pointer find the same entry.
                var key = new IntPtr(scriptObj);
                num = dependencies.ContainsKey(key)?1:0;
                if (num == 0)
                {
                    var dependencies2 = fDependencies;
                    var item = new IntPtr(scriptObj);
                    dependencies2.Add(item, dependency);
                }
            }
        }

        /// <summary>
        /// Removes the entry by address alone; dependency is never compared, so whatever is stored
        /// under scriptObj goes. An unknown address or a null dictionary changes nothing.
        /// </summary>
        public virtual unsafe void Unsubscribe(IDisposable dependency, CssObject* scriptObj)
        {
            if (fDependencies != null)
            {
                var dependencies = fDependencies;
                var key = new IntPtr(scriptObj);

                if (dependencies.ContainsKey(key))
                {
                    var dependencies2 = fDependencies;
                    var item = new IntPtr(scriptObj);
                    dependencies2.Remove(item);
                }
            }
        }

        /// <summary>
        /// Opts this method into handling corrupted-state exceptions, such as access violations
        /// raised in native code, under the .NET Framework exception policy.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Explicit Dispose: OnDispose first, base.Dispose(true) in the finally so the base
            // always runs, then return so the finalizer branch below is skipped.
            if (disposing)
            {
                try
                {
                    this.OnDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }

            // Finalizer branch (disposing is false): same order, with OnFinalize and
            // base.Dispose(false).
            try
            {
                this.OnFinalize();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
    public partial class ConnectDatabase : Base, ISubscribable, IDisposable
    {
        /// <summary>
        /// Email kinds take 22 to 24, right after EPhoneType's top value of 21, so the two sets
        /// never share a number. No member is 0, so default(EEmailType) is not a named value.
        /// </summary>
        public enum EEmailType
        {
            Type1 = 22,
            Type2 = 23,
            Type3 = 24
        }

        /// <summary>
        /// Phone kinds 1 to 21, declared out of numeric order: Delivery is 14 although it follows
        /// Company (7), and Home through Mobile fill 8 to 12. The ints in PhoneTypesInUse are cast
        /// straight to these values.
        /// </summary>
        public enum EPhoneType
        {
            Assistant = 1,
            Business = 2,
            Business2 = 3,
            BusinessFax = 4,
            Callback = 5,
            Car = 6,
            Company = 7,
            Delivery = 14,
            DeliveryFax = 15,
            Home = 8,
            Home2 = 9,
            HomeFax = 10,
            ISDN = 11,
            Installation = 16,
            InstallationFax = 17,
            Invoice = 18,
            InvoiceFax = 19,
            Mobile = 12,
            Other = 20,
            OtherFax = 21,
            Pager = 13
        }

        /// <summary>
        /// Status values 0 to 20, with New at 0 and therefore the default. Custom1 to Custom10 take
        /// 11 to 20 in order, so CustomN is 10 + N; for example, Custom7 is 17.
        /// </summary>
        public enum EStatusType
        {
            Active = 5,
            Completed = 6,
            Custom1 = 11,
            Custom10 = 20,
            Custom2 = 12,
            Custom3 = 13,
            Custom4 = 14,
            Custom5 = 15,
            Custom6 = 16,
            Custom7 = 17,
            Custom8 = 18,
            Custom9 = 19,
            Declined = 9,
            Lead = 10,
            New = 0,
            OnHold = 2,
            Ordered = 3,
            Posted = 7,
            PrePlanningVisit = 1,
            Presented = 8,
            Remedial = 4
        }

        /// <summary>
        /// Native database-connection object behind this wrapper; GetScriptObj returns it
        /// unchanged.
        /// </summary>
        private unsafe CffConnectDatabaseSSOb* fScriptObj;
        /// <summary>
        /// Dependents keyed by native address; when null, subscription calls are no-ops.
        /// </summary>
        private Dictionary<IntPtr, IDisposable> fDependencies;
        private ISubscribable fSubscriber;
        private void OnDispose()
        {
            this.Cleanup();
        }

        private void OnFinalize()
        {
            this.Cleanup();
            GC.SuppressFinalize(this);
        }

        internal unsafe CffConnectDatabaseSSOb* GetScriptObj()
        {
            return fScriptObj;
        }

        /// <summary>
        /// Adds dependency under scriptObj's address only if that address is not yet present, so
        /// the first subscriber for a pointer wins and a repeat neither replaces it nor throws.
        /// </summary>
        public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj)
        {
            var num = 0;
            if (fDependencies != null)
            {
                var dependencies = fDependencies;
                var key = new IntPtr(scriptObj);
                num = dependencies.ContainsKey(key)?1:0;
                if (num == 0)
                {
                    var dependencies2 = fDependencies;
                    var item = new IntPtr(scriptObj);
                    dependencies2.Add(item, dependency);
                }
            }
        }

        /// <summary>
        /// Unsubscribes by address only; the dependency passed in is not checked against the stored
        /// one.
        /// </summary>
        public virtual unsafe void Unsubscribe(IDisposable dependency, CssObject* scriptObj)
        {
            if (fDependencies != null)
            {
                var dependencies = fDependencies;
                var key = new IntPtr(scriptObj);

                if (dependencies.ContainsKey(key))
                {
                    var dependencies2 = fDependencies;
                    var item = new IntPtr(scriptObj);
                    dependencies2.Remove(item);
                }
            }
        }

        /// <summary>
        /// Bridges int arrays to the overload that works on typed lists. Each int becomes an enum
        /// value, the overload runs on both lists, and then each array is emptied and refilled from
        /// what its list holds afterwards. Because the arrays are refilled only after the call, an
        /// exception from the overload leaves both of them as they were.
        /// </summary>
        public void GetPhoneAndEmailTypesInUse(ref LegacyArray<int> PhoneTypesInUse, ref LegacyArray<int> EmailTypesInUse)
        {
            List<ConnectDatabase.EPhoneType> phoneTypes = null;
            List<ConnectDatabase.EEmailType> emailTypes = null;
            // The cast on each element does no range check: 2 becomes Business and 12 becomes
            // Mobile, while an int such as 99 passes through as an unnamed EPhoneType.
            phoneTypes = new List<ConnectDatabase.EPhoneType>();

            // The enumerator is disposable; the using block releases it even if the loop throws.
            using (var phoneEnumerator = PhoneTypesInUse.GetEnumerator())
            {
                while (phoneEnumerator.MoveNext())
                {
                    var current = (ConnectDatabase.EPhoneType)phoneEnumerator.Current;
                    phoneTypes.Add(current);
                }
            }
            emailTypes = new List<ConnectDatabase.EEmailType>();

            using (var emailEnumerator = EmailTypesInUse.GetEnumerator())
            {
                while (emailEnumerator.MoveNext())
                {
                    var current = (ConnectDatabase.EEmailType)emailEnumerator.Current;
                    emailTypes.Add(current);
                }
            }
            // Both lists go by ref, so the overload may change or replace either one; the loops
            // below read whatever the locals hold when it returns.
            GetPhoneAndEmailTypesInUse(ref phoneTypes, ref emailTypes);
            // Worked example: the array is [2, 12] on entry; if the overload leaves [Business,
            // Mobile, Home], the array ends as [2, 12, 8], in list order.
            PhoneTypesInUse.EmptyArray();

            foreach (var current2 in phoneTypes)
            {
                PhoneTypesInUse.AddItem((int)current2);
            }
            // The email array is rebuilt only after the phone array is complete; 22, 23 and 24
            // come back unchanged through Type1, Type2 and Type3.
            EmailTypesInUse.EmptyArray();

            foreach (var current3 in emailTypes)
            {
                EmailTypesInUse.AddItem((int)current3);
            }
        }

        /// <summary>
        /// Same disposal pattern: OnDispose with base.Dispose(true) for explicit disposal,
        /// OnFinalize with base.Dispose(false) otherwise.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The finally keeps base.Dispose(true) running when Cleanup throws, and the return
            // keeps the finalizer branch from also running.
            if (disposing)
            {
                try
                {
                    this.OnDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }

            try
            {
                this.OnFinalize();
            }
            finally
            {
                base.Dispose(false);
            }
        }

    }
    /// <summary>
    /// Wraps a native customer object and declares the enums its scripting interface uses; the
    /// phone, email and status enums carry the same numbers as ConnectDatabase's.
    /// </summary>
    public class ConnectCustomer : Base, ISubscribable, IDisposable
    {
        /// <summary>
        /// Address kinds 1 to 5; 0 is not a member, so default(EAddressType) is unnamed.
        /// </summary>
        public enum EAddressType
        {
            Delivery = 2,
            Home = 1,
            Installation = 3,
            Invoice = 4,
            Other = 5
        }

        /// <summary>
        /// Same three values, 22 to 24, as ConnectDatabase.EEmailType.
        /// </summary>
        public enum EEmailType
        {
            Type1 = 22,
            Type2 = 23,
            Type3 = 24
        }

        /// <summary>
        /// Data kinds 0 to 4; Text is 0 and so is the default.
        /// </summary>
        public enum EGenDataType
        {
            Boolean = 3,
            Date = 2,
            Numeric = 1,
            Text = 0,
            TextList = 4
        }

        /// <summary>
        /// DeliveryFax is written as 0xF, which is 15, the same number it has in
        /// ConnectDatabase.EPhoneType. Every member matches its counterpart there, so a cast
        /// through int maps one enum onto the other.
        /// </summary>
        public enum EPhoneType
        {
            Assistant = 1,
            Business = 2,
            Business2 = 3,
            BusinessFax = 4,
            Callback = 5,
            Car = 6,
            Company = 7,
            Delivery = 14,
            DeliveryFax = 0xF,
            Home = 8,
            Home2 = 9,
            HomeFax = 10,
            ISDN = 11,
            Installation = 16,
            InstallationFax = 17,
            Invoice = 18,
            InvoiceFax = 19,
            Mobile = 12,
            Other = 20,
            OtherFax = 21,
            Pager = 13
        }

        /// <summary>
        /// Identical numbering to ConnectDatabase.EStatusType: New 0 through Custom10 20.
        /// </summary>
        public enum EStatusType
        {
            Active = 5,
            Completed = 6,
            Custom1 = 11,
            Custom10 = 20,
            Custom2 = 12,
            Custom3 = 13,
            Custom4 = 14,
            Custom5 = 15,
            Custom6 = 16,
            Custom7 = 17,
            Custom8 = 18,
            Custom9 = 19,
            Declined = 9,
            Lead = 10,
            New = 0,
            OnHold = 2,
            Ordered = 3,
            Posted = 7,
            PrePlanningVisit = 1,
            Presented = 8,
            Remedial = 4
        }

        /// <summary>
        /// Mr is 0 and so is the default. Other1 to Other12 run from 4 to 15, so OtherN is N + 3,
        /// and Blank is 0x10, which is 16, one past Other12.
        /// </summary>
        public enum ETitleType
        {
            Blank = 0x10,
            Miss = 2,
            Mr = 0,
            Mrs = 1,
            Ms = 3,
            Other1 = 4,
            Other10 = 13,
            Other11 = 14,
            Other12 = 15,
            Other2 = 5,
            Other3 = 6,
            Other4 = 7,
            Other5 = 8,
            Other6 = 9,
            Other7 = 10,
            Other8 = 11,
            Other9 = 12
        }

        /// <summary>
        /// Native customer object; returned as is by GetScriptObj.
        /// </summary>
        private unsafe CffConnectCustomerSSOb* fScriptObj;
        /// <summary>
        /// Address-to-dependent map; subscription calls do nothing while it is null.
        /// </summary>
        private Dictionary<IntPtr, IDisposable> fDependencies;
        private ISubscribable fSubscriber;
        private void OnDispose()
        {
            this.Cleanup();
        }

        private void OnFinalize()
        {
            this.Cleanup();
            GC.SuppressFinalize(this);
        }

        internal unsafe CffConnectCustomerSSOb* GetScriptObj()
        {
            return fScriptObj;
        }

        /// <summary>
        /// Inserts only when the address is new, so Dictionary.Add never meets a duplicate key
        /// here.
        /// </summary>
        public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj)
        {
            var num = 0;
            if (fDependencies != null)
            {
                var dependencies = fDependencies;
                var key = new IntPtr(scriptObj);
                num = dependencies.ContainsKey(key)?1:0;
                if (num == 0)
                {
                    var dependencies2 = fDependencies;
                    var item = new IntPtr(scriptObj);
                    dependencies2.Add(item, dependency);
                }
            }
        }

        /// <summary>
        /// Removes whatever entry sits at scriptObj's address, regardless of which dependency is
        /// passed.
        /// </summary>
        public virtual unsafe void Unsubscribe(IDisposable dependency, CssObject* scriptObj)
        {
            if (fDependencies != null)
            {
                var dependencies = fDependencies;
                var key = new IntPtr(scriptObj);

                if (dependencies.ContainsKey(key))
                {
                    var dependencies2 = fDependencies;
                    var item = new IntPtr(scriptObj);
                    dependencies2.Remove(item);
                }
            }
        }

        /// <summary>
        /// OnDispose or OnFinalize runs first; the matching base.Dispose call sits in a finally so
        /// it runs even when Cleanup fails.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.OnDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }

            try
            {
                this.OnFinalize();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
    public partial class NamedViewSettings : Base, ISubscribable, IDisposable
    {
        /// <summary>
        /// Pointer to the native named-view settings object; the three subclasses below keep their
        /// own separate pointer fields.
        /// </summary>
        private unsafe CffSSNamedViewSettings* fScriptObj;
        /// <summary>
        /// Dependents keyed by native address; private, so the subclasses' dictionaries are
        /// separate from this one.
        /// </summary>
        private Dictionary<IntPtr, IDisposable> fDependencies;
        private ISubscribable fSubscriber;
        private void OnDispose()
        {
            this.Cleanup();
        }

        private void OnFinalize()
        {
            this.Cleanup();
            GC.SuppressFinalize(this);
        }

        internal unsafe CffSSNamedViewSettings* GetScriptObj()
        {
            return fScriptObj;
        }

        /// <summary>
        /// Adds an entry once per address; later calls for the same pointer keep the first
        /// dependency.
        /// </summary>
        public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj)
        {
            var num = 0;
            if (fDependencies != null)
            {
                var dependencies = fDependencies;
                var key = new IntPtr(scriptObj);
                num = dependencies.ContainsKey(key)?1:0;
                if (num == 0)
                {
                    var dependencies2 = fDependencies;
                    var item = new IntPtr(scriptObj);
                    dependencies2.Add(item, dependency);
                }
            }
        }

        /// <summary>
        /// Removal by address; the stored dependency is not compared with the argument.
        /// </summary>
        public virtual unsafe void Unsubscribe(IDisposable dependency, CssObject* scriptObj)
        {
            if (fDependencies != null)
            {
                var dependencies = fDependencies;
                var key = new IntPtr(scriptObj);

                if (dependencies.ContainsKey(key))
                {
                    var dependencies2 = fDependencies;
                    var item = new IntPtr(scriptObj);
                    dependencies2.Remove(item);
                }
            }
        }

        /// <summary>
        /// Subclass disposal arrives here through their base.Dispose calls, so this OnDispose, and
        /// with it Cleanup, also runs for them before Base's Dispose.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.OnDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }

            try
            {
                this.OnFinalize();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
    public partial class PlanNamedViewSettings : NamedViewSettings, ISubscribable, IDisposable
    {
        /// <summary>
        /// Private fields redeclared in a derived class are separate from NamedViewSettings' fields
        /// of the same names; this class's GetScriptObj and Subscribe see only these.
        /// </summary>
        private unsafe CffSSPlanNamedViewSettings* fScriptObj;
        private Dictionary<IntPtr, IDisposable> fDependencies;
        private ISubscribable fSubscriber;
        private void OnDispose()
        {
            this.Cleanup();
        }

        private void OnFinalize()
        {
            this.Cleanup();
            GC.SuppressFinalize(this);
        }

        internal unsafe CffSSPlanNamedViewSettings* GetScriptObj()
        {
            return fScriptObj;
        }

        /// <summary>
        /// Declared virtual rather than override, so it hides NamedViewSettings.Subscribe: a call
        /// through a NamedViewSettings-typed reference uses the base method and the base dictionary
        /// instead.
        /// </summary>
        public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj)
        {
            var num = 0;
            if (fDependencies != null)
            {
                var dependencies = fDependencies;
                var key = new IntPtr(scriptObj);
                num = dependencies.ContainsKey(key)?1:0;
                if (num == 0)
                {
                    var dependencies2 = fDependencies;
                    var item = new IntPtr(scriptObj);
                    dependencies2.Add(item, dependency);
                }
            }
        }

        /// <summary>
        /// Also hides the base method; only this class's dictionary is affected, and only by
        /// address.
        /// </summary>
        public virtual unsafe void Unsubscribe(IDisposable dependency, CssObject* scriptObj)
        {
            if (fDependencies != null)
            {
                var dependencies = fDependencies;
                var key = new IntPtr(scriptObj);

                if (dependencies.ContainsKey(key))
                {
                    var dependencies2 = fDependencies;
                    var item = new IntPtr(scriptObj);
                    dependencies2.Remove(item);
                }
            }
        }

        /// <summary>
        /// base.Dispose(true) here is NamedViewSettings.Dispose, which runs its own OnDispose, so
        /// Cleanup is called once at this level and again there before Base's Dispose.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Disposing branch: this level's cleanup runs first and the parent chain after it, in
            // a finally.
            if (disposing)
            {
                try
                {
                    this.OnDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }

            try
            {
                this.OnFinalize();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }

    /// <summary>
    /// Derived named-view wrapper holding a native elevation-settings pointer in its own field,
    /// separate from NamedViewSettings' pointer.
    /// </summary>
    public class ElevationNamedViewSettings : NamedViewSettings, ISubscribable, IDisposable
    {
        private unsafe CffSSElevationNamedViewSettings* fScriptObj;
        private Dictionary<IntPtr, IDisposable> fDependencies;
        private ISubscribable fSubscriber;
        private void OnDispose()
        {
            this.Cleanup();
        }

        private void OnFinalize()
        {
            this.Cleanup();
            GC.SuppressFinalize(this);
        }

        internal unsafe CffSSElevationNamedViewSettings* GetScriptObj()
        {
            return fScriptObj;
        }

        /// <summary>
        /// Hides NamedViewSettings.Subscribe; entries added here are visible only through this
        /// class's dictionary.
        /// </summary>
        public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj)
        {
            var num = 0;
            if (fDependencies != null)
            {
                var dependencies = fDependencies;
                var key = new IntPtr(scriptObj);
                num = dependencies.ContainsKey(key)?1:0;
                if (num == 0)
                {
                    var dependencies2 = fDependencies;
                    var item = new IntPtr(scriptObj);
                    dependencies2.Add(item, dependency);
                }
            }
        }

        /// <summary>
        /// Address-only removal from this class's own dictionary.
        /// </summary>
        public virtual unsafe void Unsubscribe(IDisposable dependency, CssObject* scriptObj)
        {
            if (fDependencies != null)
            {
                var dependencies = fDependencies;
                var key = new IntPtr(scriptObj);

                if (dependencies.ContainsKey(key))
                {
                    var dependencies2 = fDependencies;
                    var item = new IntPtr(scriptObj);
                    dependencies2.Remove(item);
                }
            }
        }

        /// <summary>
        /// The chain runs OnDispose here, then NamedViewSettings.Dispose with its own Cleanup call,
        /// then Base.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.OnDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }

            try
            {
                this.OnFinalize();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
    public partial class PerspectiveNamedViewSettings : NamedViewSettings, ISubscribable, IDisposable
    {
        /// <summary>
        /// Native perspective-settings pointer; like the other named-view subclasses, it is
        /// separate from the parent's pointer field.
        /// </summary>
        private unsafe CffSSPerspectiveNamedViewSettings* fScriptObj;
        /// <summary>
        /// Own dependency map, independent of NamedViewSettings.fDependencies.
        /// </summary>
        private Dictionary<IntPtr, IDisposable> fDependencies;
        private ISubscribable fSubscriber;

        private void OnDispose()
        {
            this.Cleanup();
        }

        private void OnFinalize()
        {
            this.Cleanup();
            GC.SuppressFinalize(this);
        }

        internal unsafe CffSSPerspectiveNamedViewSettings* GetScriptObj()
        {
            return fScriptObj;
        }

        /// <summary>
        /// First subscription for an address wins; hides the parent's Subscribe when called through
        /// this type.
        /// </summary>
        public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj)
        {
            var num = 0;
            if (fDependencies != null)
            {
                var dependencies = fDependencies;
                var key = new IntPtr(scriptObj);
                num = dependencies.ContainsKey(key)?1:0;
                if (num == 0)
                {
                    var dependencies2 = fDependencies;
                    var item = new IntPtr(scriptObj);
                    dependencies2.Add(item, dependency);
                }
            }
        }

        /// <summary>
        /// Removes by address; does nothing when the map is null or lacks the key.
        /// </summary>
        public virtual unsafe void Unsubscribe(IDisposable dependency, CssObject* scriptObj)
        {
            if (fDependencies != null)
            {
                var dependencies = fDependencies;
                var key = new IntPtr(scriptObj);

                if (dependencies.ContainsKey(key))
                {
                    var dependencies2 = fDependencies;
                    var item = new IntPtr(scriptObj);
                    dependencies2.Remove(item);
                }
            }
        }

        /// <summary>
        /// Cleanup runs at this level and again in NamedViewSettings.Dispose before Base.Dispose is
        /// reached.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.OnDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }

            try
            {
                this.OnFinalize();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
    /// <summary>
    /// Wraps a native print-area settings object directly on Base, with the shared pointer,
    /// dependency and disposal pattern.
    /// </summary>
    public class PrintAreaSettings : Base, ISubscribable, IDisposable
    {
        private unsafe CffSSPrintAreaSettings* fScriptObj;
        private Dictionary<IntPtr, IDisposable> fDependencies;
        private ISubscribable fSubscriber;
        private void OnDispose()
        {
            this.Cleanup();
        }

        private void OnFinalize()
        {
            this.Cleanup();
            GC.SuppressFinalize(this);
        }

        internal unsafe CffSSPrintAreaSettings* GetScriptObj()
        {
            return fScriptObj;
        }

        /// <summary>
        /// The key is the address as IntPtr; a duplicate address is ignored instead of overwriting
        /// the first dependency.
        /// </summary>
        public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj)
        {
            var num = 0;
            if (fDependencies != null)
            {
                var dependencies = fDependencies;
                var key = new IntPtr(scriptObj);
                num = dependencies.ContainsKey(key)?1:0;
                if (num == 0)
                {
                    var dependencies2 = fDependencies;
                    var item = new IntPtr(scriptObj);
                    dependencies2.Add(item, dependency);
                }
            }
        }

        /// <summary>
        /// dependency is not used for matching; only the address decides what is removed.
        /// </summary>
        public virtual unsafe void Unsubscribe(IDisposable dependency, CssObject* scriptObj)
        {
            if (fDependencies != null)
            {
                var dependencies = fDependencies;
                var key = new IntPtr(scriptObj);

                if (dependencies.ContainsKey(key))
                {
                    var dependencies2 = fDependencies;
                    var item = new IntPtr(scriptObj);
                    dependencies2.Remove(item);
                }
            }
        }

        /// <summary>
        /// Explicit disposal and finalization each run Cleanup before the base class, with the base
        /// call guarded by finally.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.OnDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }

            try
            {
                this.OnFinalize();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
    public partial class NamedViewDimAnnotSettings : Base, ISubscribable, IDisposable
    {
        /// <summary>
        /// The pointer's native type is the dimension-settings object; GetScriptObj returns it
        /// under that type.
        /// </summary>
        private unsafe CffSSNamedViewDimensionSettings* fScriptObj;
        private Dictionary<IntPtr, IDisposable> fDependencies;
        private ISubscribable fSubscriber;
        private void OnDispose()
        {
            this.Cleanup();
        }

        private void OnFinalize()
        {
            this.Cleanup();
            GC.SuppressFinalize(this);
        }

        internal unsafe CffSSNamedViewDimensionSettings* GetScriptObj()
        {
            return fScriptObj;
        }

        /// <summary>
        /// Records the dependent once per native address.
        /// </summary>
        public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj)
        {
            var num = 0;
            if (fDependencies != null)
            {
                var dependencies = fDependencies;
                var key = new IntPtr(scriptObj);
                num = dependencies.ContainsKey(key)?1:0;
                if (num == 0)
                {
                    var dependencies2 = fDependencies;
                    var item = new IntPtr(scriptObj);
                    dependencies2.Add(item, dependency);
                }
            }
        }

        /// <summary>
        /// Removes by native address only.
        /// </summary>
        public virtual unsafe void Unsubscribe(IDisposable dependency, CssObject* scriptObj)
        {
            if (fDependencies != null)
            {
                var dependencies = fDependencies;
                var key = new IntPtr(scriptObj);

                if (dependencies.ContainsKey(key))
                {
                    var dependencies2 = fDependencies;
                    var item = new IntPtr(scriptObj);
                    dependencies2.Remove(item);
                }
            }
        }

        /// <summary>
        /// The base.Dispose call sits in finally, so Base is disposed even if Cleanup throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.OnDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }

            try
            {
                this.OnFinalize();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
    public partial class NamedViewExportSettings : Base, ISubscribable, IDisposable
    {
        /// <summary>
        /// Set by the constructor below; null if the native allocation returned null.
        /// </summary>
        private unsafe CffSSNamedViewExportSettings* fScriptObj;
        private Dictionary<IntPtr, IDisposable> fDependencies;
        private ISubscribable fSubscriber;

        /// <summary>
        /// Allocates and constructs the native export-settings object, then hands its pointer to
        /// this class and to Base. If any step throws, the outer finally calls base.Dispose(true)
        /// before the exception leaves, which tears down the partly built wrapper.
        /// </summary>
        public unsafe NamedViewExportSettings() : base(0L)
        {
            checked
            {
                var succeeded = false;

                try
                {
                    // Requests a block of 104 bytes; the result is checked for null before
                    // anything is constructed in it.
                    var scriptObj = (CffSSNamedViewExportSettings*)Module1.utBaseAllocPtr(104);
                    // Keeps the raw block address, because scriptObj is overwritten by the
                    // construct call's return value and the unwind path must pass on the block
                    // that was allocated.
                    var memory = scriptObj;
                    var created = false;

                    // created becomes true only after the construct call returns; if that call
                    // throws, it stays false, and the finally passes memory and FreeBytes to
                    // ___CxxCallUnwindDelDtor.
                    try
                    {
                        if (scriptObj != null)
                        {
                            scriptObj = Module1.ConstructNamedViewExportSettings(scriptObj);
                            created = true;
                        }
                        else
                        {
                            // Null allocation: construction is skipped and created is still set,
                            // so nothing is passed on for freeing, and both fScriptObj and
                            // SetScriptObj receive null.
                            scriptObj = null;
                            created = true;
                        }
                    }
                    finally
                    {
                        if (!created)
                        {
                            Module1.___CxxCallUnwindDelDtor(&Module1.FreeBytes, (void*)memory);
                        }
                    }
                    // The same pointer goes to this class's field, which GetScriptObj reads, and
                    // to Base through SetScriptObj.
                    fScriptObj = scriptObj;
                    SetScriptObj(scriptObj);
                    // Keeps this wrapper reachable until after SetScriptObj returns, so it cannot
                    // be finalized while the pointer is being handed over.
                    GC.KeepAlive(this);
                    succeeded = true;
                }
                finally
                {
                    // succeeded is still false only when something above threw.
                    if (!succeeded)
                    {
                        base.Dispose(true);
                    }
                }
            }
        }
        private void OnDispose()
        {
            this.Cleanup();
        }

        private void OnFinalize()
        {
            this.Cleanup();
            GC.SuppressFinalize(this);
        }

        internal unsafe CffSSNamedViewExportSettings* GetScriptObj()
        {
            return fScriptObj;
        }

        /// <summary>
        /// Adds only for an address not already present.
        /// </summary>
        public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj)
        {
            var num = 0;
            if (fDependencies != null)
            {
                var dependencies = fDependencies;
                var key = new IntPtr(scriptObj);
                num = dependencies.ContainsKey(key)?1:0;
                if (num == 0)
                {
                    var dependencies2 = fDependencies;
                    var item = new IntPtr(scriptObj);
                    dependencies2.Add(item, dependency);
                }
            }
        }

        /// <summary>
        /// Drops the entry at scriptObj's address; the dependency argument is ignored for matching.
        /// </summary>
        public virtual unsafe void Unsubscribe(IDisposable dependency, CssObject* scriptObj)
        {
            if (fDependencies != null)
            {
                var dependencies = fDependencies;
                var key = new IntPtr(scriptObj);

                if (dependencies.ContainsKey(key))
                {
                    var dependencies2 = fDependencies;
                    var item = new IntPtr(scriptObj);
                    dependencies2.Remove(item);
                }
            }
        }

        /// <summary>
        /// OnDispose or OnFinalize first, base.Dispose in finally after it.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.OnDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }

            try
            {
                this.OnFinalize();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
    public class PostProcessSettings : Base, ISubscribable, IDisposable
    {
        /// <summary>
        /// Filter choices 0 to 9, declared out of numeric order; None is 0 and so is the default.
        /// </summary>
        public enum EArtisticFilter
        {
            Canvas = 3,
            Cartoon = 5,
            Halftone = 7,
            Hatched = 9,
            MedianEdge = 6,
            None = 0,
            Paper = 4,
            PencilEdge = 1,
            Photocopy = 8,
            Sepia = 2
        }

        /// <summary>
        /// Native post-process settings pointer, filled by the constructor.
        /// </summary>
        private unsafe CffSSPostProcessSettings* fScriptObj;
        private Dictionary<IntPtr, IDisposable> fDependencies;
        private ISubscribable fSubscriber;

        /// <summary>
        /// Same build sequence as NamedViewExportSettings: allocate, construct if non-null, store
        /// in both places, and dispose the base if anything throws.
        /// </summary>
        public unsafe PostProcessSettings() : base(0L)
        {
            checked
            {
                var succeeded = false;

                try
                {
                    // Requests 176 bytes and checks the result for null before construction.
                    var scriptObj = (CffSSPostProcessSettings*)Module1.utBaseAllocPtr(176);
                    // Holds the original block for the unwind path, since scriptObj is replaced by
                    // the construct call's result.
                    var memory = scriptObj;
                    var created = false;

                    // If ConstructPostProcessSettings throws, created stays false and the block is
                    // passed with FreeBytes to ___CxxCallUnwindDelDtor.
                    try
                    {
                        if (scriptObj != null)
                        {
                            scriptObj = Module1.ConstructPostProcessSettings(scriptObj);
                            created = true;
                        }
                        else
                        {
                            scriptObj = null;
                            created = true;
                        }
                    }
                    finally
                    {
                        if (!created)
                        {
                            Module1.___CxxCallUnwindDelDtor(&Module1.FreeBytes, (void*)memory);
                        }
                    }
                    // Both the field and Base receive the pointer, which is null when allocation
                    // failed.
                    fScriptObj = scriptObj;
                    SetScriptObj(scriptObj);
                    GC.KeepAlive(this);
                    succeeded = true;
                }
                finally
                {
                    // Runs only on an exception, disposing the base before it propagates.
                    if (!succeeded)
                    {
                        base.Dispose(true);
                    }
                }
            }
        }
        private void OnDispose()
        {
            this.Cleanup();
        }

        private void OnFinalize()
        {
            this.Cleanup();
            GC.SuppressFinalize(this);
        }

        internal unsafe CffSSPostProcessSettings* GetScriptObj()
        {
            return fScriptObj;
        }

        /// <summary>
        /// Ignores a repeat address rather than replacing the stored dependency.
        /// </summary>
        public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj)
        {
            var num = 0;
            if (fDependencies != null)
            {
                var dependencies = fDependencies;
                var key = new IntPtr(scriptObj);
                num = dependencies.ContainsKey(key)?1:0;
                if (num == 0)
                {
                    var dependencies2 = fDependencies;
                    var item = new IntPtr(scriptObj);
                    dependencies2.Add(item, dependency);
                }
            }
        }

        /// <summary>
        /// Address-only removal; a missing key or a null map is left alone.
        /// </summary>
        public virtual unsafe void Unsubscribe(IDisposable dependency, CssObject* scriptObj)
        {
            if (fDependencies != null)
            {
                var dependencies = fDependencies;
                var key = new IntPtr(scriptObj);

                if (dependencies.ContainsKey(key))
                {
                    var dependencies2 = fDependencies;
                    var item = new IntPtr(scriptObj);
                    dependencies2.Remove(item);
                }
            }
        }

        /// <summary>
        /// Base disposal is guaranteed by finally after this class's Cleanup.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.OnDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }

            try
            {
                this.OnFinalize();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
    public partial class UserDialog : Base, ISubscribable, IDisposable
    {
        /// <summary>
        /// Native user-dialog pointer returned by GetScriptObj.
        /// </summary>
        private unsafe CssUserDialog* fScriptObj;
        private Dictionary<IntPtr, IDisposable> fDependencies;
        private ISubscribable fSubscriber;
        private void OnDispose()
        {
            this.Cleanup();
        }

        private void OnFinalize()
        {
            this.Cleanup();
            GC.SuppressFinalize(this);
        }

        internal unsafe CssUserDialog* GetScriptObj()
        {
            return fScriptObj;
        }

        /// <summary>
        /// First dependency per address is kept; later ones for that address are dropped.
        /// </summary>
        public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj)
        {
            var num = 0;
            if (fDependencies != null)
            {
                var dependencies = fDependencies;
                var key = new IntPtr(scriptObj);
                num = dependencies.ContainsKey(key)?1:0;
                if (num == 0)
                {
                    var dependencies2 = fDependencies;
                    var item = new IntPtr(scriptObj);
                    dependencies2.Add(item, dependency);
                }
            }
        }

        /// <summary>
        /// Removes by address alone.
        /// </summary>
        public virtual unsafe void Unsubscribe(IDisposable dependency, CssObject* scriptObj)
        {
            if (fDependencies != null)
            {
                var dependencies = fDependencies;
                var key = new IntPtr(scriptObj);

                if (dependencies.ContainsKey(key))
                {
                    var dependencies2 = fDependencies;
                    var item = new IntPtr(scriptObj);
                    dependencies2.Remove(item);
                }
            }
        }

        /// <summary>
        /// Cleanup first, then the base class, whichever path triggered disposal.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.OnDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }

            try
            {
                this.OnFinalize();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
    /// <summary>
    /// Wraps a native feedback object, held as CssFeedback, using the shared pointer, dependency
    /// and disposal pattern.
    /// </summary>
    public class SimpleUI : Base, ISubscribable, IDisposable
    {
        private unsafe CssFeedback* fScriptObj;
        private Dictionary<IntPtr, IDisposable> fDependencies;
        private ISubscribable fSubscriber;
        private void OnDispose()
        {
            this.Cleanup();
        }

        private void OnFinalize()
        {
            this.Cleanup();
            GC.SuppressFinalize(this);
        }

        internal unsafe CssFeedback* GetScriptObj()
        {
            return fScriptObj;
        }

        /// <summary>
        /// Keys by address; a duplicate pointer keeps its first dependency.
        /// </summary>
        public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj)
        {
            var num = 0;
            if (fDependencies != null)
            {
                var dependencies = fDependencies;
                var key = new IntPtr(scriptObj);
                num = dependencies.ContainsKey(key)?1:0;
                if (num == 0)
                {
                    var dependencies2 = fDependencies;
                    var item = new IntPtr(scriptObj);
                    dependencies2.Add(item, dependency);
                }
            }
        }

        /// <summary>
        /// Removes the address's entry whatever dependency is passed.
        /// </summary>
        public virtual unsafe void Unsubscribe(IDisposable dependency, CssObject* scriptObj)
        {
            if (fDependencies != null)
            {
                var dependencies = fDependencies;
                var key = new IntPtr(scriptObj);

                if (dependencies.ContainsKey(key))
                {
                    var dependencies2 = fDependencies;
                    var item = new IntPtr(scriptObj);
                    dependencies2.Remove(item);
                }
            }
        }

        /// <summary>
        /// Explicit disposal returns after base.Dispose(true), so OnFinalize never runs on that
        /// path.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.OnDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }

            try
            {
                this.OnFinalize();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
    /// <summary>
    /// Wraps a native CfnHtTableEntryCloud pointer with the same subscription and disposal members
    /// as the other classes.
    /// </summary>
    public class HeightCloud : Base, ISubscribable, IDisposable
    {
        private unsafe CfnHtTableEntryCloud* fScriptObj;
        private Dictionary<IntPtr, IDisposable> fDependencies;
        private ISubscribable fSubscriber;
        private void OnDispose()
        {
            this.Cleanup();
        }

        private void OnFinalize()
        {
            this.Cleanup();
            GC.SuppressFinalize(this);
        }

        internal unsafe CfnHtTableEntryCloud* GetScriptObj()
        {
            return fScriptObj;
        }

        /// <summary>
        /// Adds once per native address; a null map makes this a no-op.
        /// </summary>
        public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj)
        {
            var num = 0;
            if (fDependencies != null)
            {
                var dependencies = fDependencies;
                var key = new IntPtr(scriptObj);
                num = dependencies.ContainsKey(key)?1:0;
                if (num == 0)
                {
                    var dependencies2 = fDependencies;
                    var item = new IntPtr(scriptObj);
                    dependencies2.Add(item, dependency);
                }
            }
        }

        /// <summary>
        /// Removal matches on address, not on dependency.
        /// </summary>
        public virtual unsafe void Unsubscribe(IDisposable dependency, CssObject* scriptObj)
        {
            if (fDependencies != null)
            {
                var dependencies = fDependencies;
                var key = new IntPtr(scriptObj);

                if (dependencies.ContainsKey(key))
                {
                    var dependencies2 = fDependencies;
                    var item = new IntPtr(scriptObj);
                    dependencies2.Remove(item);
                }
            }
        }

        /// <summary>
        /// Cleanup runs before the base class, and the base call is in finally.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.OnDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }

            try
            {
                this.OnFinalize();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
    /// <summary>
    /// Wraps a native view-point object; like every class here, disposal runs Cleanup before the
    /// base class.
    /// </summary>
    public class ViewPoint : Base, ISubscribable, IDisposable
    {
        private unsafe CffSSViewPoint* fScriptObj;
        private Dictionary<IntPtr, IDisposable> fDependencies;
        private ISubscribable fSubscriber;
        private void OnDispose()
        {
            this.Cleanup();
        }

        private void OnFinalize()
        {
            this.Cleanup();
            GC.SuppressFinalize(this);
        }

        internal unsafe CffSSViewPoint* GetScriptObj()
        {
            return fScriptObj;
        }

        /// <summary>
        /// First subscription for an address stays; repeats are ignored without an exception.
        /// </summary>
        public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj)
        {
            var num = 0;
            if (fDependencies != null)
            {
                var dependencies = fDependencies;
                var key = new IntPtr(scriptObj);
                num = dependencies.ContainsKey(key)?1:0;
                if (num == 0)
                {
                    var dependencies2 = fDependencies;
                    var item = new IntPtr(scriptObj);
                    dependencies2.Add(item, dependency);
                }
            }
        }

        /// <summary>
        /// Deletes the entry at scriptObj's address when present; otherwise nothing changes.
        /// </summary>
        public virtual unsafe void Unsubscribe(IDisposable dependency, CssObject* scriptObj)
        {
            if (fDependencies != null)
            {
                var dependencies = fDependencies;
                var key = new IntPtr(scriptObj);

                if (dependencies.ContainsKey(key))
                {
                    var dependencies2 = fDependencies;
                    var item = new IntPtr(scriptObj);
                    dependencies2.Remove(item);
                }
            }
        }

        /// <summary>
        /// disposing selects OnDispose with base.Dispose(true) or OnFinalize with
        /// base.Dispose(false); each base call is in a finally.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.OnDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }

            try
            {
                this.OnFinalize();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
}
