/*
 * Namespaces that files of this part import but use no type of (the maker's framework has no type
 * of theirs that these files call); declared here so the imports resolve.
 */
namespace Flight.API.DatabaseAccess { }
namespace Privotec.Base.Collections { }
namespace Privotec.Core.BlockData { }
namespace Privotec.Core.HsfApi { }
namespace Privotec.Core.IPC { }
namespace Privotec.Protocol.BusinessObjects { }
namespace Privotec.Reader { }
namespace Privotec.Sdk.HsfBusinessModel { }
namespace Privotec.Sdk.MessageCenter { }
namespace Privotec.UI.Chart.MainChart.MouseController { }
namespace Privotec.UI.Chart.TradeCenter { }
namespace Privotec.UI.Chart.TradeCenter.Agent7x24 { }
namespace Privotec.UI.Chart.TradeCenter.Agent7x24.HBus { }
namespace Privotec.UI.Chart.TradeCenter.Agent7x24.HBus.JSBridge { }
namespace Privotec.UI.Chart.TradeCenter.BrokerProvider { }
namespace Privotec.UI.Chart.TradeCenter.BrokerProvider.HSTrade { }
namespace Privotec.UI.Chart.TradeCenter.BrokerProvider.MarginTrade { }
namespace Privotec.UI.Chart.TradeCenter.BrokerProvider.PlanTrade { }
namespace Privotec.UI.Chart.TradeCenter.BrokerProvider.UserProxy { }
namespace Privotec.UI.Chart.TradeCenter.BrokClass { }
namespace Privotec.UI.Chart.TradeCenter.DataAdapter { }
namespace Privotec.UI.Chart.TradeCenter.Mode { }
namespace Privotec.UI.Chart.TradeCenter.View { }
namespace Privotec.UI.TransformSign { }
