using System.Text.RegularExpressions;

// The page's jobs over HTTP against the site that ./start serves.
public class StockViewTests
{
    HttpClient http = new() { BaseAddress = new("http://127.0.0.1:8080/") };
    HttpResponseMessage res = new();
    string html = "";

    // a GET, or a postback with the last page's hidden fields and these name/value pairs; the page on one line
    async Task<string> Go(string url, params string[] f)
    {
        var form = Regex.Matches(html, "name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)").ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
        for (int i = 0; i < f.Length; i += 2) form[f[i]] = f[i + 1];
        res = f.Length == 0 ? await http.GetAsync(url) : await http.PostAsync(url, new FormUrlEncodedContent(form));
        return html = Regex.Replace(await res.Content.ReadAsStringAsync(), "\\s+", " ");
    }

    Task<string> SignIn(string user) => Go("Login.aspx", "txtUserCode", user);

    [Fact]
    public async Task SignIn_KnownCodesOnly()
    {
        Assert.Contains("Unknown user code.", await SignIn("x"));
        Assert.Contains("<title>Stock View", await SignIn("c001"));
    }

    [Fact]
    public async Task Open_CombinedRowsUnderCaptions()
    {
        Assert.DoesNotContain("<td>", await Go("StockView.aspx"));
        Assert.Matches("^(?!.*(DPPOOLFREE|<td>NSE)).*POOL stock</option> </select>.*\"0\">ALL<.*\"1\">NSE<.*\"2\">BSE</option> </select>.*DP Free</th>"
            + ".*<td>COMBINED</td><td>ACC</td><td>INE012A01025</td><td>157</td><td>3<.*ocDiv1\" style=\"display:none.*indicative", await SignIn("C001"));
        Assert.Contains("Free Qty</th>", await SignIn("C002"));
    }

    [Fact]
    public async Task SubmitFilters_RefreshRereads()
    {
        await SignIn("C001");
        Assert.Matches("^(?!.*TCS).*<td>COMBINED</td><td>ACC</td><td>INE012A01025</td><td>50</td><td>2<",
            await Go("StockView.aspx", "txtISINCode", "ine0", "ddlExchange", "2", "btnSubmit", ""));
        Assert.Contains("No records found.", await Go("StockView.aspx", "txtSymbol", "z", "btnSubmit", ""));
        var qty = Random.Shared.Next(1000, 9999);
        System.Diagnostics.Process.Start("psql", $"postgresql://stockview:stockview@127.0.0.1 -c \"update stockview set todayfree = {qty} where symbol = 'BHEL'\"").WaitForExit();
        Assert.Contains($"<td>200</td><td>{qty}<", await Go("StockView.aspx", "txtSymbol", "", "txtISINCode", "", "ddlExchange", "0", "btnRefresh", ""));
    }

    [Fact]
    public async Task Back_OpensNetPosition()
    {
        await SignIn("C001");
        Assert.Contains("Net Position", await Go("StockView.aspx", "btnBack", ""));
        Assert.Equal("/LBS/NetNetM.aspx?MenuId=506&Page=General", res.RequestMessage!.RequestUri!.PathAndQuery);
    }

    [Fact]
    public async Task Mobile_MenuAndAllowedExchangeRows()
    {
        Assert.DoesNotContain("Net Position</a>", await SignIn("C001"));
        http.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (iPhone) Mobile");
        Assert.Matches("^(?!.*(MCX|COMBINED)).*Net Position</a>.*<td>BSE</td><td>ACC<.*<td>NSE</td><td>ACC<", await Go("StockView.aspx"));
    }
}
