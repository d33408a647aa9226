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

    internal static void* utBaseAllocPtr(ulong byteCount)
    {
        var size = (int)System.Math.Max(byteCount, 1UL);
        var block = Marshal.AllocHGlobal(size);
        for (var i = 0; i < size; i++)
            Marshal.WriteByte(block, i, 0);
        return (void*)block;
    }

    internal static void utBaseFreePtr(void* block)
    {
        if (block != null)
            Marshal.FreeHGlobal((IntPtr)block);
    }

    internal static CffSSAnnotation* ConstructSSAnnotation(CffSSAnnotation* block)
    {
        return block;
    }

    internal static CssAttachmentsObj* ConstructAttachmentsObject(CssAttachmentsObj* block)
    {
        return block;
    }

    internal static CcgAutoFeatureUnit* ConstructAutoFeatureUnit(CcgAutoFeatureUnit* block, CcgAutoFeatureUnit* source)
    {
        return block;
    }

    internal static CcgAutoplanTheme* ConstructAutoplanTheme(CcgAutoplanTheme* block)
    {
        return block;
    }

    internal static CcgBlockClearingSystem* ConstructBlockClearingSystem(CcgBlockClearingSystem* block)
    {
        return block;
    }

    internal static CcgBlockPreRequisites* ConstructBlockPreRequisites(CcgBlockPreRequisites* block)
    {
        return block;
    }

    internal static CffSSClashInfo* ConstructSSClashInfo(CffSSClashInfo* block)
    {
        return block;
    }

    internal static CcgSSDLTColourList* ConstructSSDLTColourList(CcgSSDLTColourList* block)
    {
        return block;
    }

    internal static CssFontObject* ConstructFontObject(CssFontObject* block)
    {
        return block;
    }

    internal static CssSystem* ConstructSystemObject(CssSystem* block)
    {
        return block;
    }

    internal static CssGenDataBlock* ConstructGenDataBlock(CssGenDataBlock* block)
    {
        return block;
    }

    internal static CssImage* ConstructImageObject(CssImage* block)
    {
        return block;
    }

    internal static CssImageConversion* ConstructImageConversion(CssImageConversion* block)
    {
        return block;
    }

    internal static CssFileObject* ConstructFileObject(CssFileObject* block)
    {
        return block;
    }

    internal static CcgSSLightingInfo* ConstructSSLightingInfo(CcgSSLightingInfo* block)
    {
        return block;
    }

    internal static CffSSNamedViewExportSettings* ConstructNamedViewExportSettings(CffSSNamedViewExportSettings* block)
    {
        return block;
    }

    internal static CffScriptedObjDims* ConstructScriptedObjDims(CffScriptedObjDims* block, CffScriptedObjDims* source)
    {
        return block;
    }

    internal static CffScriptedObjDims* ConstructScriptedObjDims(CffScriptedObjDims* block)
    {
        return block;
    }

    internal static CcgSSPanormaicImage* ConstructSSPanoramicImage(CcgSSPanormaicImage* block)
    {
        return block;
    }

    internal static CcgUnitParameterMap* ConstructUnitParameterMap(CcgUnitParameterMap* block)
    {
        return block;
    }

    internal static CcgFMFPointsFactor* ConstructPointsFactor(CcgFMFPointsFactor* block, CcgFMFPointsFactor* source)
    {
        return block;
    }

    internal static CcgFMFPointsFactor* ConstructPointsFactor(CcgFMFPointsFactor* block)
    {
        return block;
    }

    internal static CffSSPostProcessSettings* ConstructPostProcessSettings(CffSSPostProcessSettings* block)
    {
        return block;
    }

    internal static CssPrefList* ConstructPrefList(CssPrefList* block)
    {
        return block;
    }

    internal static CffSSResourceProfileManager* ConstructResourceProfileManager(CffSSResourceProfileManager* block)
    {
        return block;
    }

    internal static CssTranslationFile* ConstructTranslationFile(CssTranslationFile* block)
    {
        return block;
    }

    internal static CfnRoomObj* GetRoomObjectAt(CfnRoom* nativeRoom, ulong index)
    {
        return (CfnRoomObj*)HostModel.Find<RoomModel>(nativeRoom).Listed[(int)index].Native;
    }

    internal static ulong GetRoomObjectCount(CfnRoom* nativeRoom)
    {
        RoomModel room = HostModel.Find<RoomModel>(nativeRoom);
        room.Listed = new System.Collections.Generic.List<RoomObjModel>(room.Objects);
        return (ulong)room.Listed.Count;
    }

    internal static CcgSSUnit* GetCatalogueUnit(CcgSSCatalogue* nativeCatalogue, ulong index)
    {
        return (CcgSSUnit*)HostModel.Find<CatalogueModel>(nativeCatalogue).Units[(int)index].Native;
    }

    internal static ulong GetCatalogueUnitCount(CcgSSCatalogue* nativeCatalogue)
    {
        return (ulong)HostModel.Find<CatalogueModel>(nativeCatalogue).Units.Count;
    }

    internal static CfnManf* GetRoomManufacturer(CfnRoom* nativeRoom, ulong index)
    {
        return (CfnManf*)HostModel.Find<RoomModel>(nativeRoom).CatRefs[(int)index].Native;
    }

    internal static ulong GetRoomManufacturerCount(CfnRoom* nativeRoom)
    {
        return (ulong)HostModel.Find<RoomModel>(nativeRoom).CatRefs.Count;
    }

    internal static CcgSSTextureSpaceInfo* ConstructSSTextureSpaceInfo(CcgSSTextureSpaceInfo* block)
    {
        return block;
    }

    internal static CcgFMFTradeRetailFactor* ConstructTradeRetailFactor(CcgFMFTradeRetailFactor* block, CcgFMFTradeRetailFactor* source)
    {
        return block;
    }

    internal static CcgFMFTradeRetailFactor* ConstructTradeRetailFactor(CcgFMFTradeRetailFactor* block)
    {
        return block;
    }

    internal static CcgSSUnitDLTEntryInfo* ConstructSSUnitDLTEntryInfo(CcgSSUnitDLTEntryInfo* block)
    {
        return block;
    }

    internal static CcgUnitParameter* ConstructUnitParameter(CcgUnitParameter* block)
    {
        return block;
    }
}
