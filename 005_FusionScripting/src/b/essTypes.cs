/*
 * Support types for loading a module and tearing it down. ModuleLoadException reports a load
 * failure, and its subclass also carries a second exception raised while that failure was handled.
 * It keeps that exception across serialization and prints both in ToString. ModuleUninitializer is
 * a single lock-guarded stack of EventHandlers. The stack is run when the app domain unloads or
 * the process exits.
 */
using System;
using System.Collections.Generic;

namespace b {
  [Serializable]
  internal class ModuleLoadException : Exception {
    public const String Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";
    protected ModuleLoadException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
    
    }
    public ModuleLoadException(String message, Exception innerException) : base(message, innerException) {
      
    }
    public ModuleLoadException(String message) : base(message) {

    }
  };


  [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException {
    /// <summary>
    /// ToString fills {0} with the type, {1} with the message, {2} with the inner exception and {3}
    /// with the nested exception.
    /// </summary>
    const String formatString =
      "\n{0}: {1}\n" +
      "--- Start of primary exception ---\n" +
      "{2}\n" +
      "--- End of primary exception ---\n" +
      "\n" +
      "--- Start of nested exception ---\n" +
      "{3}\n" +
      "--- End of nested exception ---\n";
    private Exception fNestedException;
    /// <summary>
    /// Initializes a new instance of the <c>ModuleLoadExceptionHandlerException</c>
    /// using the specified <c>SerializationInfo</c> and <c>StreamingContext</c>.
    /// </summary>
    /// <param name="info">The <c>SerializationInfo</c> to use.</param>
    /// <param name="context">The <c>StreamingContext</c> to use.</param>
    protected ModuleLoadExceptionHandlerException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
      : base(info, context) {
      // The key must match the one written in GetObjectData, or deserialization fails to find the
      // value.
      NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
    }

    /// <summary>
    /// Initializes a new instance of the <c>ModuleLoadExceptionHandlerException</c>
    /// using the specified message, inner exception, and nested exception.
    /// </summary>
    /// <param name="message">The string to use as the exception message.</param>
    /// <param name="innerException">The exception that lead to the primary exception.</param>
    /// <param name="nestedException">The secondary exception.</param>
    public ModuleLoadExceptionHandlerException(String message, Exception innerException,
        Exception nestedException)
      : base(message, innerException) {
      NestedException = nestedException;
    }

    public Exception NestedException {
      get {
        return fNestedException;
      }
      set {
        fNestedException = value;
      }
    }

    public override String ToString() {
      // A missing inner or nested exception, or a null message, prints as an empty section rather
      // than dropping its markers.
      String innerExceptionString = InnerException != null ? InnerException.ToString() : String.Empty;
      String nestedExceptionString = NestedException != null ? NestedException.ToString() : String.Empty;

      return String.Format(formatString, new Object[] {GetType(),
        Message != null ? Message : String.Empty, innerExceptionString, nestedExceptionString});

    }
    [System.Security.SecurityCritical]
    public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
      base.GetObjectData(info, context);
      // Stored beside the base data so the serialization constructor can restore it.
      info.AddValue("NestedException", NestedException, typeof(Exception));
    }
  };

  internal class ModuleUninitializer : System.Collections.Stack {
    /// <summary>
    /// Guards the stack between AddHandler and SingletonDomainUnload.
    /// </summary>
    static private Object @lock;
    /// <summary>
    /// The sole instance, built by the static constructor.
    /// </summary>
    internal static ModuleUninitializer _ModuleUninitializer;
    [System.Security.SecuritySafeCritical]
    internal void AddHandler(EventHandler handler) { 
      Boolean lockTaken = false;
      // Marks the following try as a constrained execution region so the finally that releases the
      // lock is prepared in advance.
      System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
      try {
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        System.Threading.Monitor.Enter(@lock, ref lockTaken);
        // Prepares the handler ahead of time so it can run during unload without further
        // preparation.
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareDelegate(handler);
        Push(handler);
      } finally {
        if (lockTaken) {
          System.Threading.Monitor.Exit(@lock);
        }
      }
    }
    
    [System.Security.SecurityCritical]
    static ModuleUninitializer() {
      // The lock must exist before the instance is built, because AddHandler locks on it.
      @lock = new Object();
      _ModuleUninitializer = new ModuleUninitializer();
    }

    [System.Security.SecuritySafeCritical]
    private ModuleUninitializer() {
          // One delegate serves both events, so the stack runs on domain unload or on process
          // exit.
          EventHandler ev1 = new System.EventHandler(this.SingletonDomainUnload);
          AppDomain.CurrentDomain.DomainUnload += ev1;
          AppDomain.CurrentDomain.ProcessExit += ev1;
    }
    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    [System.Security.SecurityCritical]
    private void SingletonDomainUnload(Object source, EventArgs arguments) {
      Boolean lockTaken = false;
      System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
      try {
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        System.Threading.Monitor.Enter(@lock, ref lockTaken);
        // A Stack enumerates from the top down, so handlers run in reverse order of registration.
        // If A then B are added, B runs first.
        System.Collections.IEnumerator enumerator = GetEnumerator();
        try {
          while (enumerator.MoveNext()) {
            ((EventHandler)enumerator.Current)(source, arguments);
          }
        } finally {
          // The non-generic enumerator is disposed only if it implements IDisposable.
          if (enumerator as IDisposable != null) {
            ((IDisposable)enumerator).Dispose();
          }
        }
      } finally {
        if (lockTaken) {
          System.Threading.Monitor.Exit(@lock);
        }
      }
    }
  };
};
