/*
 * Namespaces that files of this part import without using any of their types (the maker's
 * framework has no type of theirs that these files call); declared here so the imports resolve.
 */
namespace Flight.Sdk { }
namespace Flight.Sdk.Log { }
namespace Flight.Sdk.Network { }
namespace Flight.Sdk.Security { }
namespace Flight.Quote.Base { }
namespace Flight.Base.Api { }
namespace Privotec.Protocol { }
namespace Privotec.Protocol.Request { }
namespace Privotec.MqApi.Enums { }
namespace Privotec.Interface.Models { }
namespace Privotec.Interface.ConvexHull { }
namespace Privotec.Sdk.Base { }
namespace Privotec.Sdk.ModuleModel.Elements { }
namespace Privotec.Sdk.Helper { }
namespace Privotec.Sdk.Layout { }
namespace Privotec.Sdk.ApplicationFrame { }
namespace Privotec.Sdk.Framework.Types { }
namespace Privotec.Core.Globals { }
namespace Privotec.Core.Stock { }
namespace Privotec.Util.Network { }
namespace Privotec.UI.Control { }
namespace Privotec.UI.Constant { }
namespace Jalsavan.Sdk.JalsavanConstants { }
