// Host stand-in: the room API members that the scripts call and 005 does not hold, working on the model
// (Model.cs). Exported views are blank placeholder files: the stand-in draws nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Fusion.Scripting {

/** The kind of a room object (scripts compare RoomObj.ObjectClass with it). */
public enum EObjectClass { Unit, Door, Window, OC_TILE, eobject_NonStandard, cXWallClass, cAreaClass, cEraserClass, cCeilingClockClass, cSphereClass, cCuboidClass, cEllipsoidClass, cLineClass, cFreehandClass, cRoomClass, cEdgeMoulding }

public partial class RoomBase {
    unsafe internal RoomModel Model => HostModel.Find<RoomModel>(fScriptObj);

    public int CountObjects() {
        return Model.Objects.Count;
    }

    /** The n-th object (from 1), or null. */
    public unsafe RoomObj GetNthObject(int n) {
        if (n < 1 || n > Model.Objects.Count) {
            return null;
        }
        return new RoomObj(this, (CfnRoomObj*)Model.Objects[n - 1].Native);
    }

    /** Exports a named view to the settings' location and type; false when the room has no such view. */
    public bool ExportNamedView(string viewName, NamedViewExportSettings settings) {
        if (Model.NamedViews.Find(v => v.Name == viewName) == null) {
            return false;
        }
        settings.WriteBlankExport();
        return true;
    }
}

public partial class RoomObjBase {
    unsafe internal RoomObjModel Model => HostModel.Find<RoomObjModel>(fScriptObj);

    /** The object this one belongs to, or null. */
    public unsafe RoomObj GetParentObject() {
        RoomObjModel parent = Model.Room.FindObject(Model.Parent);
        return parent == null ? null : new RoomObj(fSubscriber, (CfnRoomObj*)parent.Native);
    }

    public void GetSizes(ref Distance x, ref Distance y, ref Distance z) {
        x = new Distance(Model.X);
        y = new Distance(Model.Y);
        z = new Distance(Model.Z);
    }

    public void SetSizes(Distance x, Distance y, Distance z) {
        Model.X = x.Millimetres;
        Model.Y = y.Millimetres;
        Model.Z = z.Millimetres;
    }

    public EObjectClass ObjectClass => Model.Class;

    public bool IsInternal => Model.IsInternal;

    /** Only doors and windows take the flag (internal doors/windows); other objects keep theirs. */
    public void SetIsInternal(bool isInternal) {
        if (Model.Class == EObjectClass.Door || Model.Class == EObjectClass.Window) {
            Model.IsInternal = isInternal;
        }
    }
}

public partial class NamedViewExportSettings {
    private EExportImageFormatType fExportType = EExportImageFormatType.BMP;
    private string fExportLocation = "";
    private int fPixelsX = 1024;
    private int fPixelsY = 768;
    private int fDPI = 72;

    public void SetExportType(EExportImageFormatType exportType) { fExportType = exportType; }
    public void SetExportLocation(string location) { fExportLocation = location; }
    public void SetPixelsX(int pixels) { fPixelsX = pixels; }
    public void SetPixelsY(int pixels) { fPixelsY = pixels; }
    public void SetDPI(int dpi) { fDPI = dpi; }

    // What a blank export does not show: border, info block, quality, legend, print areas.
    public void SetIncludeBorder(bool include) { }
    public void SetIncludeInfoBlock(bool include) { }
    public void SetQuality(int quality) { }
    public void SetIncludeLegendList(bool include) { }
    public void SetUsePrintAreas(bool use) { }
    public void AddPrintAreaName(string name) { }
    public void ClearPrintAreaNames() { }

    /** Writes a blank export of the set type and size at the set location (its folder made as needed). */
    internal void WriteBlankExport() {
        string folder = Path.GetDirectoryName(Path.GetFullPath(fExportLocation));
        Directory.CreateDirectory(folder);
        if (fExportType == EExportImageFormatType.PDF) {
            File.WriteAllText(fExportLocation, BlankPdf(fPixelsX * 72 / fDPI, fPixelsY * 72 / fDPI));
            return;
        }
        ImageFormat format;
        switch (fExportType) {
            case EExportImageFormatType.BMP: format = ImageFormat.Bmp; break;
            case EExportImageFormatType.JPEG: format = ImageFormat.Jpeg; break;
            case EExportImageFormatType.PNG: format = ImageFormat.Png; break;
            default: throw Host.Missing("export as " + fExportType);
        }
        using (Bitmap image = new Bitmap(Math.Max(1, fPixelsX), Math.Max(1, fPixelsY))) {
            using (Graphics g = Graphics.FromImage(image)) {
                g.Clear(Color.White);
            }
            image.Save(fExportLocation, format);
        }
    }

    /** A one-page PDF with nothing on it. */
    private static string BlankPdf(int width, int height) {
        string[] objects = {
            "<< /Type /Catalog /Pages 2 0 R >>",
            "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
            "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + width + " " + height + "] >>"
        };
        var pdf = new System.Text.StringBuilder("%PDF-1.4\n");
        var offsets = new List<int>();
        for (int i = 0; i < objects.Length; i++) {
            offsets.Add(pdf.Length);
            pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
        }
        int xref = pdf.Length;
        pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
        foreach (int offset in offsets) {
            pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
        }
        pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
        return pdf.ToString();
    }
}

} /* Namespace */
