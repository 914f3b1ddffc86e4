using System.Text.RegularExpressions;

public class StockViewTests
{
    HttpClient http = new() { BaseAddress = new("http://127.0.0.1:8080/") };
    HttpResponseMessage res = new();
    string html = "";

    async Task<string> Go(string url, params string[] f)
    {
        var form = Regex.Matches(html, "name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)").ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
        for (int i = 0; i < f.Length; i += 2) form[f[i]] = f[i + 1];
        res = f.Length == 0 ? await http.GetAsync(url) : await http.PostAsync(url, new FormUrlEncodedContent(form));
        return html = Regex.Replace(await res.Content.ReadAsStringAsync(), "\\s+", " ");
    }

    Task<string> SignIn(string user) => Go("Login.aspx", "txtUserCode", user);

    [Fact]
    public async Task Open_CombinedRowsUnderCaptions()
    {
        Assert.DoesNotContain("<td>", await Go("StockView.aspx"));
        Assert.Matches("^(?!.*(DPPOOLFREE|<td>NSE|Net Position</a>)).*POOL stock</option> </select>.*\"0\">ALL<.*\"1\">NSE<.*\"2\">BSE</option> </select>.*DP Free</th>"
            + ".*<td>COMBINED</td><td>ACC</td><td>INE012A01025</td><td>157</td><td>3<.*ocDiv1\" style=\"display:none.*indicative", await SignIn("c001"));
        Assert.Contains("Free Qty</th>", await SignIn("C002"));
    }

    [Fact]
    public async Task SubmitFilters_RefreshRereads()
    {
        await SignIn("C001");
        Assert.Matches("^(?!.*TCS).*<td>COMBINED</td><td>ACC</td><td>INE012A01025</td><td>50</td><td>2<",
            await Go("StockView.aspx", "txtISINCode", "ine0", "ddlExchange", "2", "btnSubmit", ""));
        Assert.Contains("No records found.", await Go("StockView.aspx", "txtSymbol", "z", "btnSubmit", ""));
        System.Diagnostics.Process.Start("psql", "postgresql://stockview:stockview@127.0.0.1 -c \"update stockview set todayfree = 9 where symbol = 'BHEL'\"").WaitForExit();
        Assert.Contains("<td>200</td><td>9<", await Go("StockView.aspx", "txtSymbol", "", "txtISINCode", "", "ddlExchange", "0", "btnRefresh", ""));
    }

    [Fact]
    public async Task Back_OpensNetPosition()
    {
        await SignIn("C001");
        await Go("StockView.aspx", "btnBack", "");
        Assert.Equal("/LBS/NetNetM.aspx?MenuId=506&Page=General", res.RequestMessage!.RequestUri!.PathAndQuery);
    }

    [Fact]
    public async Task Mobile_MenuAndAllowedExchangeRows()
    {
        await SignIn("C001");
        http.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (iPhone) Mobile");
        Assert.Matches("^(?!.*(MCX|COMBINED)).*Net Position</a>.*<td>BSE</td><td>ACC<.*<td>NSE</td><td>ACC<", await Go("StockView.aspx"));
    }

    [Fact]
    public async Task Paging_RowClickShowsExchangeRows()
    {
        await SignIn("C001");
        Assert.Matches("^(?!.*<td>ACC).*hidISIN.value=&#39;INE467B01029&#39;;btnISIN.click\\(\\)\"> <td>COMBINED</td><td>TCS<",
            await Go("StockView.aspx", "__EVENTTARGET", "FTReportGridUC1$gvReport", "__EVENTARGUMENT", "Page$2"));
        Assert.Matches("display:block.*?</th> </tr><tr> <td>BSE</td><td>TCS</td>(<td>[^<]*</td>)+ </tr> </table>",
            await Go("StockView.aspx", "hidISIN", "INE467B01029", "btnISIN", ""));
    }
}
