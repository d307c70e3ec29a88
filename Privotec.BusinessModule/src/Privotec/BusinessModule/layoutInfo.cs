/*
 * Holds a grid position as a row and column pair, set in the constructor and stored in public
 * mutable fields.
 */
using Privotec.Core;
using Privotec.Interface.Models;
using Privotec.MqApi.Enums;
using Privotec.Sdk;
using Privotec.Util;
using System.IO.MemoryMappedFiles;
using System.Runtime.CompilerServices;
using Period = Privotec.Core.Period;

namespace Privotec.BusinessModule
{
    public class layoutInfo
    {
        public int row;
        public int col;
        public layoutInfo(int _row, int _col)
        {
            row = _row;
            col = _col;
        }
    }
}
