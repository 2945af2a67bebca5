using System;

namespace GaltaRia
{
    /// <summary>
    /// Controls which characters an input field accepts.
    /// </summary>
    public enum MaskType
    {
        Any,	//無論輸入任何字元皆接受
        Integer,	//整數
        Decimal		//浮點數
    }
}
