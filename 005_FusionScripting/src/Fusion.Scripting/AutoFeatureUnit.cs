namespace Fusion.Scripting
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Ein AutoFeatureUnit ist die Definition einer Softwareseitig generierten Unterstruktur mit
    /// denen dran befestiten Artikeln.
    /// <para>
    /// Verfügbar sind Frontleisten mit optionaler Blende, Hochschränke als Deckenanschluss,
    /// Sockelleiste, &amp;c.
    /// </para>
    /// </summary>
    public class AutoFeatureUnit : Base, ISubscribable, IDisposable
    {
        /// <summary>
        /// Erzeugt das AutoFeatureUnit als Kopie eines anderen.
        /// </summary>
        /// <param name="autoFeatureUnit">Die Vorlage.</param>
        public unsafe AutoFeatureUnit(AutoFeatureUnit autoFeatureUnit)
            : base(IntPtr.Zero)
        {
            // success stays false until every step below has finished, so the outer finally can
            // tell a failed construction from a completed one.
            bool success = false;
            try
            { 
            // The native object is built in place inside this block, so the requested size has to
            // cover the whole native object.
            void* memory = Module1.utBaseAllocPtr(160);
            CcgAutoFeatureUnit* created = null;
            bool constructed = false;
            try
            {
                // If the allocation returned null, the native constructor is skipped and created
                // stays null, so fScriptObj ends up null without any exception.
                if (memory != null)
                { created = Module1.ConstructAutoFeatureUnit((CcgAutoFeatureUnit*)memory, autoFeatureUnit.fScriptObj); }
                constructed = true;
            }
            finally
            {
                // constructed is false here only when ConstructAutoFeatureUnit threw, and then
                // nothing else holds the block, so it is released here.
                if (!constructed)
                { Module1.FreeBytes(memory); }
            }
            fScriptObj = created;
            // The native object is handed to Base before the template is recorded, so Base already
            // holds it if the subscription below throws.
            SetScriptObj(fScriptObj);
            fSubscriber = autoFeatureUnit;
            // The copy registers under its own native address, which is the key the template's
            // dependency table uses.
            autoFeatureUnit?.Subscribe(this, (CssObject*)fScriptObj);
            // Keeps this wrapper reachable until construction has finished, so it cannot be
            // finalized while the native setup is still running.
            GC.KeepAlive(this);
            success = true;
            }
            finally
            {
                // Any exception after the base constructor ends up here, so Base can release what
                // it already holds before the exception leaves the constructor.
                if (!success)
                { base.Dispose(true); }
            }
        }

        #region Unterstützung IDispose

        private unsafe CcgAutoFeatureUnit* fScriptObj = null;

        /// <summary>
        /// Weil Events nicht als Parameter übergben werden können muss sich die aufrufende Klasse registrieren und wird dann
        /// wenn sie nicht mehr existiert auf der Dependency List entfernt.
        /// </summary>
        private Dictionary<IntPtr, IDisposable> fDependencies = null;

        /// <summary>
        /// Der Subscriber, von dem "geerbt" wurde, falls vorhanden ist.
        /// </summary>
        private ISubscribable fSubscriber = null;

        /// <summary>
        /// Liefert das Scriptobjekt einer abgeleiteten Klasse
        /// </summary>
        /// <returns>Zeiger auf das Script-Objekt</returns>
        internal unsafe CcgAutoFeatureUnit* GetScriptObj() { return fScriptObj; }

        /// <summary>
        /// Registriert eine Klasse als abhängig.
        /// </summary>
        /// <param name="dependency">Die Klasse die sich als abhängig registrieren will.</param>
        public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj)
        {
            if (fDependencies != null)
            {
                var key = new IntPtr(scriptObj);
                // Keyed by native address: a second registration for the same native object keeps
                // the first dependency and ignores the new one.
                if (!fDependencies.ContainsKey(key))
                { fDependencies.Add(key, dependency); }
            }
        }

        /// <summary>
        /// Löscht die Registrierung eienr Klasse als abhängig.
        /// </summary>
        /// <param name="dependency">Die Klasse die sich als abhängig registrieren will.</param>
        public virtual unsafe void Unsubscribe(IDisposable dependency, CssObject* scriptObj)
        {
            if (fDependencies != null)
            {
                var key = new IntPtr(scriptObj);
                if (fDependencies.ContainsKey(key))
                { fDependencies.Remove(key); }
            }
        }

        /// <summary>
        /// Bereinigt die nicht mehr benötigten Objekte.
        /// </summary>
        /// <param name="disposing">Die Klasse wird aufgelöst und es sollen nur die
        /// .net Ressourcen freigegeben werden.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Both branches run Cleanup first and then call base.Dispose inside a finally, so Base
            // is torn down even if Cleanup throws.
            if (disposing)
            {
                try
                {
                    Cleanup();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    Cleanup();
                    GC.SuppressFinalize(this);
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        #endregion Unterstützung IDisposable
    }
}
