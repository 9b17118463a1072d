namespace ZENLEREX.Win.UserControl
{
    /// <summary>
    /// 网格附加列索引(设计器中为null)
    /// </summary>
    public class GridInputAddColumnsIndex
    {
    }
}
