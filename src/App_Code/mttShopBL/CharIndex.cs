/*
 * Registered by DbHelper so SQL can call charindex; matching ignores case, so
 * charindex('AB','xab') gives 2, and an empty find string gives 1.
 */
using System;
using Mono.Data.Sqlite;

namespace mttShopBL
{
    /// <summary>
    /// SQL Server 的 charindex(find, text)：从 1 起的位置，找不到时为 0
    /// </summary>
    [SqliteFunction(Name = "charindex", Arguments = 2, FuncType = FunctionType.Scalar)]
    public class CharIndex : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            return Convert.ToString(args[1]).IndexOf(Convert.ToString(args[0]), StringComparison.OrdinalIgnoreCase) + 1;
        }
    }
}
