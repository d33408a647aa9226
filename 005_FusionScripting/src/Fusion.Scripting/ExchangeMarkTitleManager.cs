namespace Fusion.Scripting
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Managerklasse zur Generierung von Benennungen für das Split- und Midimodul
    /// </summary>
    public partial class ExchangeMarkTitleManager : TitleManager, ISubscribable, IDisposable
    {
#pragma warning disable 1591
        #region Unterstützung IDispose

        private unsafe CcgExchangeMarkTitleManagerMain* fScriptObj = null;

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
        internal unsafe CcgExchangeMarkTitleManagerMain* GetScriptObj() { return fScriptObj; }

        /// <summary>
        /// Registriert eine Klasse als abhängig.
        /// </summary>
        /// <param name="dependency">Die Klasse die sich als abhängig registrieren will.</param>
        public new virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj)
        {
            if (fDependencies != null)
            {
                var key = new IntPtr(scriptObj);
                if (!fDependencies.ContainsKey(key))
                { fDependencies.Add(key, dependency); }
            }
        }

        /// <summary>
        /// Löscht die Registrierung einer Klasse als abhängig.
        /// </summary>
        /// <param name="dependency">Die Klasse die sich als abhängig registrieren will.</param>
        public new virtual unsafe void Unsubscribe(IDisposable dependency, CssObject* scriptObj)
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

        #endregion Unterstützung IDispose
#pragma warning restore 1591
    }
}
