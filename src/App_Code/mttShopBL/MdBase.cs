/*
 * Holds assigned column values by name; DbHelper writes exactly these.
 */
using System.Collections.Generic;

namespace mttShopBL
{
    /// <summary>
    /// 实体基类：记下设置过的字段，新增和修改只写这些字段
    /// </summary>
    public class MdBase
    {
        public Dictionary<string, object> Values = new Dictionary<string, object>();
    }
}
