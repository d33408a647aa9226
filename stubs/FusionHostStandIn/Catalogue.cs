// Host stand-in: the catalogue API members that the scripts call and 005 does not hold, working on the model
// (Model.cs, CatalogueModel).
namespace Fusion.Scripting {

public partial class CatalogueBase {
    unsafe internal CatalogueModel Model => HostModel.Find<CatalogueModel>(fScriptObj);

    public string CatalogueFileSpec => Model.CatalogueFileSpec;
    public int CatalogueUniqueID => Model.CatalogueUniqueID;
    public string CatLongName => Model.CatLongName;
    public CatalogueBase.ECatalogueType CatalogueType => Model.CatalogueType;
    public int ParentCatalogueUniqueID => Model.ParentCatalogueUniqueID;
}

} /* Namespace */
