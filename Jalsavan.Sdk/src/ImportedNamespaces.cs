/*
 * Namespaces that files of this part import but use no type of (the maker's framework has no type
 * of theirs that these files call); declared here so the imports resolve.
 */
namespace Flight.Base.BaseHandicap { }
namespace Flight.HistoryDataInterface { }
namespace Privotec.Quotes { }
namespace Privotec.Core.Client { }
namespace Privotec.Interface.FuturePro.Data { }
namespace Privotec.UI.Core.DataModel.Futures { }
namespace Privotec.Util.Database { }
namespace nsPrivotecGridSheetLib.Utility { }
namespace nsPrivotecUI.Main { }
