using System.Data;
using BaseGenericBL;

namespace FT.TradingBL
{
public class Template
{
    public enum TemplateType { StockView }

    public DataTable TemplateColumns;

    public Template(string strConString, string strUserCode, int intTemplateType, bool bFlag1, bool bFlag2)
    {
        TemplateColumns = DataHelper.GetTable(strConString, "select colid, caption, field from templatecolumn where templatetype = ? and usercode = "
            + "(select max(usercode) from templatecolumn where templatetype = ? and usercode in ('', ?)) order by seq", intTemplateType, intTemplateType, strUserCode);
    }
}
}
