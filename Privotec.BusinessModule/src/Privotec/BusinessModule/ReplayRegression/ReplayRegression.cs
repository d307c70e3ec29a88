/*
 * Namespace of the replay-regression tools that RuntimeMonitor imports; no type of it is used
 * by the files of this source.
 */
namespace Privotec.BusinessModule.ReplayRegression { }
