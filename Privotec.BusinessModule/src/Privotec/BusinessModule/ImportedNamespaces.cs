/*
 * Namespaces that files of this part import but use no type of. A namespace with no types is
 * not visible from another assembly, so they are declared here, where they are imported.
 */
namespace Privotec.Core.Enums { }
namespace Privotec.Core.Data { }
namespace Privotec.Resource { }
namespace Privotec.Sdk.Misc { }
namespace Privotec.Base { }
namespace Privotec.UI.View.TradingCenter.Wins { }
namespace Privotec.Util.Runtime { }
namespace Jalsavan.Sdk.Protocols { }
