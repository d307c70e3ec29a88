/*
 * Namespaces that files of this part import but use no type of (the maker's framework has no type
 * of theirs that these files call); declared here so the imports resolve.
 */
namespace AlnoVo.Product.Base { }
namespace Flight.BusinessModule.Secondary { }
namespace Privotec.CompositeControl.Chart { }
namespace Privotec.CompositeControl.Configuration { }
namespace Privotec.CompositeControl.Controls { }
namespace Privotec.Model.Quotes { }
namespace Privotec.Plate.UI.Common { }
namespace Privotec.Sdk.DataModel { }
