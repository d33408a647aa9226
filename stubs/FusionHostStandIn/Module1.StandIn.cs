// Host stand-in (Fusion's native engine): managed bodies for the native functions that 005's public constructors
// and the host model call. Their declarations moved here from the obj file (Fusion__Scripting_obj_Release_net4_dll),
// unchanged but for the body. The engine's objects are blocks of memory from utBaseAllocPtr; a ConstructX leaves
// the block as it is and hands it back, so the block's address is the object's identity that Model.cs keys on.
#pragma warning disable 436
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /** The C++ unwind helper: runs the destructor on a half-built object. */
    internal static void ___CxxCallUnwindDelDtor(delegate*<void*, void> dtor, void* obj)
    {
        dtor(obj);
    }
}
