/*
 * Communication packet that holds an untyped payload and an index, which defaults to -1 until it
 * is set.
 */
using System;

namespace Zenterix.AnchorModel.Func
{
    /// <summary>
    /// 定义通讯包格式
    /// </summary>
    public class PipePacage
    {
        public object obj { get; set; }

        public int iIndex = -1;
    }
}
