// Host stand-in (Fusion's native engine): managed bodies for the native functions that 005's public constructors
// and the host model call. Their declarations moved here from the obj file (Fusion__Scripting_obj_Release_net4_dll),
// unchanged but for the body. The engine's objects are blocks of memory from utBaseAllocPtr; a ConstructX leaves
// the block as it is and hands it back, so the block's address is the object's identity that Model.cs keys on.
#pragma warning disable 436
using System;
using System.Runtime.InteropServices;
using Fusion.Scripting;

internal unsafe partial class Module1
{
    /** The C++ unwind helper: runs the destructor on a half-built object. */
    internal static void ___CxxCallUnwindDelDtor(delegate*<void*, void> dtor, void* obj)
    {
        dtor(obj);
    }

    internal static void* utBaseAllocPtr(ulong p0)
    {
        var size = (int)System.Math.Max(p0, 1UL);
        var block = Marshal.AllocHGlobal(size);
        for (var i = 0; i < size; i++)
            Marshal.WriteByte(block, i, 0);
        return (void*)block;
    }

    internal static void utBaseFreePtr(void* p0)
    {
        if (p0 != null)
            Marshal.FreeHGlobal((IntPtr)p0);
    }

    internal static CffSSAnnotation* ConstructSSAnnotation(CffSSAnnotation* p0)
    {
        return p0;
    }

    internal static CssAttachmentsObj* ConstructAttachmentsObject(CssAttachmentsObj* p0)
    {
        return p0;
    }

    internal static CcgAutoFeatureUnit* ConstructAutoFeatureUnit(CcgAutoFeatureUnit* p0, CcgAutoFeatureUnit* p1)
    {
        return p0;
    }

    internal static CcgAutoplanTheme* ConstructAutoplanTheme(CcgAutoplanTheme* p0)
    {
        return p0;
    }

    internal static CcgBlockClearingSystem* ConstructBlockClearingSystem(CcgBlockClearingSystem* p0)
    {
        return p0;
    }

    internal static CcgBlockPreRequisites* ConstructBlockPreRequisites(CcgBlockPreRequisites* p0)
    {
        return p0;
    }

    internal static CffSSClashInfo* ConstructSSClashInfo(CffSSClashInfo* p0)
    {
        return p0;
    }

    internal static CcgSSDLTColourList* ConstructSSDLTColourList(CcgSSDLTColourList* p0)
    {
        return p0;
    }

    internal static CssFontObject* ConstructFontObject(CssFontObject* p0)
    {
        return p0;
    }

    internal static CssSystem* ConstructSystemObject(CssSystem* p0)
    {
        return p0;
    }

    internal static CssGenDataBlock* ConstructGenDataBlock(CssGenDataBlock* p0)
    {
        return p0;
    }

    internal static CssImage* ConstructImageObject(CssImage* p0)
    {
        return p0;
    }

    internal static CssImageConversion* ConstructImageConversion(CssImageConversion* p0)
    {
        return p0;
    }

    internal static CssFileObject* ConstructFileObject(CssFileObject* p0)
    {
        return p0;
    }

    internal static CcgSSLightingInfo* ConstructSSLightingInfo(CcgSSLightingInfo* p0)
    {
        return p0;
    }

    internal static CffSSNamedViewExportSettings* ConstructNamedViewExportSettings(CffSSNamedViewExportSettings* p0)
    {
        return p0;
    }

    internal static CffScriptedObjDims* ConstructScriptedObjDims(CffScriptedObjDims* p0, CffScriptedObjDims* p1)
    {
        return p0;
    }

    internal static CffScriptedObjDims* ConstructScriptedObjDims(CffScriptedObjDims* p0)
    {
        return p0;
    }

    internal static CcgSSPanormaicImage* ConstructSSPanoramicImage(CcgSSPanormaicImage* p0)
    {
        return p0;
    }

    internal static CcgUnitParameterMap* ConstructUnitParameterMap(CcgUnitParameterMap* p0)
    {
        return p0;
    }

    internal static CcgFMFPointsFactor* ConstructPointsFactor(CcgFMFPointsFactor* p0, CcgFMFPointsFactor* p1)
    {
        return p0;
    }

    internal static CcgFMFPointsFactor* ConstructPointsFactor(CcgFMFPointsFactor* p0)
    {
        return p0;
    }

    internal static CffSSPostProcessSettings* ConstructPostProcessSettings(CffSSPostProcessSettings* p0)
    {
        return p0;
    }

    internal static CssPrefList* ConstructPrefList(CssPrefList* p0)
    {
        return p0;
    }

    internal static CffSSResourceProfileManager* ConstructResourceProfileManager(CffSSResourceProfileManager* p0)
    {
        return p0;
    }

    internal static CssTranslationFile* ConstructTranslationFile(CssTranslationFile* p0)
    {
        return p0;
    }

    internal static CfnRoomObj* GetRoomObjectAt(CfnRoom* p0, ulong p1)
    {
        return (CfnRoomObj*)HostModel.Find<RoomModel>(p0).Objects[(int)p1].Native;
    }

    internal static ulong GetRoomObjectCount(CfnRoom* p0)
    {
        return (ulong)HostModel.Find<RoomModel>(p0).Objects.Count;
    }

    internal static CcgSSTextureSpaceInfo* ConstructSSTextureSpaceInfo(CcgSSTextureSpaceInfo* p0)
    {
        return p0;
    }

    internal static CcgFMFTradeRetailFactor* ConstructTradeRetailFactor(CcgFMFTradeRetailFactor* p0, CcgFMFTradeRetailFactor* p1)
    {
        return p0;
    }

    internal static CcgFMFTradeRetailFactor* ConstructTradeRetailFactor(CcgFMFTradeRetailFactor* p0)
    {
        return p0;
    }

    internal static CcgSSUnitDLTEntryInfo* ConstructSSUnitDLTEntryInfo(CcgSSUnitDLTEntryInfo* p0)
    {
        return p0;
    }

    internal static CcgUnitParameter* ConstructUnitParameter(CcgUnitParameter* p0)
    {
        return p0;
    }
}
