/*
 * Lazily created singleton, using a double-checked lock, that exposes the public delegate field
 * OpenTradeMainWindow taking a list of objects; the class never assigns or calls that field
 * itself.
 */
namespace Jalsavan.Sdk;

using System;
using Privotec.Util;
using System.Collections.Generic;

public class TradeInvokeManager
{
    private static TradeInvokeManager _instance;
    private static object _objLock = new object();
    public static TradeInvokeManager Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (_objLock)
                {
                    if (_instance == null)
                    {
                        _instance = new TradeInvokeManager();
                    }
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// Null until some other code assigns it, so callers have to check before invoking.
    /// </summary>
    public Action<List<object>> OpenTradeMainWindow;
    private TradeInvokeManager()
    {
    }
}
