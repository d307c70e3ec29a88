/*
 * Namespaces of the chart library that hold no types in this source.
 */
namespace GalvoLin.Core { }
namespace GalvoLin.Controls { }
namespace GalvoLin.Plottables { }
namespace GalvoLin.Util { }
namespace GalvoLin.VisualDataModel { }
