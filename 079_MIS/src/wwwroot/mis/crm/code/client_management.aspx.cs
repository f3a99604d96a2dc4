/*
 * Writes the header row of a table of customer records and builds the red message row that appears
 * when Repeater1 has no items. __Render__control15 alternates between rendering the first 31
 * children of parameterContainer and writing table_show_no_style output for fixed column captions.
 * It then walks the comma-separated page field result_filed_list to add extra cells, placing
 * further children by a position computed from the page field init_sql_array_num, and overwrites
 * the page field temp_filed_name as it goes. The builder methods nest from row to cell to label,
 * and the label sets its own visibility while being data-bound, from Repeater1's item count at
 * that moment.
 */
using System;

namespace ASP
{
public partial class mis_crm_client_management_aspx :MIS_crm_client_management, System.Web.IHttpHandler
{
    /// <summary>
    /// Output order is fixed: child k is written before caption k+1, so
    /// parameterContainer.Controls[0..30] surround the header captions. Each extra column holds the
    /// child at index 29 + (init_sql_array_num + init_num), for sums from 2 to 201, which maps onto
    /// children 31 through 230. The container therefore needs enough children for every sum that is
    /// reached, because the ControlCollection indexer throws ArgumentOutOfRangeException for an
    /// index at or beyond its count. The method returns nothing and writes only to __w.
    /// </summary>
    private void __Render__control15(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
    {

        // Control 0 is written before any caption, so its markup opens the sequence. From here on,
        // each RenderControl call is followed by exactly one caption, which keeps child index and
        // caption position in step.
        parameterContainer.Controls[0].RenderControl(__w);
        // Each fixed column is one table_show_no_style call with a caption, a second argument of
        // either "''" or "none", an empty third argument and "center"; the returned string is
        // written as is. Seven captions pass "''": the serial number, customer code, customer
        // name, status, industry, main salesperson and last-operation-time columns. All the others
        // pass "none".
        __w.Write(table_show_no_style("序号", "''", "", "center"));
        parameterContainer.Controls[1].RenderControl(__w);
        __w.Write(table_show_no_style("客户编码", "''", "", "center"));
        parameterContainer.Controls[2].RenderControl(__w);
        __w.Write(table_show_no_style("自定义编码", "none", "", "center"));
        parameterContainer.Controls[3].RenderControl(__w);
        __w.Write(table_show_no_style("客户名称", "''", "", "center"));
        parameterContainer.Controls[4].RenderControl(__w);
        __w.Write(table_show_no_style("客户地址", "none", "", "center"));
        parameterContainer.Controls[5].RenderControl(__w);
        __w.Write(table_show_no_style("微信群组", "none", "", "center"));
        parameterContainer.Controls[6].RenderControl(__w);
        __w.Write(table_show_no_style("联系人", "none", "", "center"));
        parameterContainer.Controls[7].RenderControl(__w);
        __w.Write(table_show_no_style("客户状态", "''", "", "center"));
        parameterContainer.Controls[8].RenderControl(__w);
        __w.Write(table_show_no_style("企业规模", "none", "", "center"));


        // The sequence runs on across the blank lines: child 9 follows the enterprise-scale
        // caption. Inserting or removing a caption anywhere in this run shifts which child lands
        // beside which column for every column after it.
        parameterContainer.Controls[9].RenderControl(__w);
        __w.Write(table_show_no_style("经营状况", "none", "", "center"));
        parameterContainer.Controls[10].RenderControl(__w);
        __w.Write(table_show_no_style("财务状况", "none", "", "center"));
        parameterContainer.Controls[11].RenderControl(__w);
        __w.Write(table_show_no_style("所在行业", "''", "", "center"));
        parameterContainer.Controls[12].RenderControl(__w);
        __w.Write(table_show_no_style("所在区域", "none", "", "center"));
        parameterContainer.Controls[13].RenderControl(__w);
        __w.Write(table_show_no_style("所在省市", "none", "", "center"));
        parameterContainer.Controls[14].RenderControl(__w);
        __w.Write(table_show_no_style("企业性质", "none", "", "center"));
        parameterContainer.Controls[15].RenderControl(__w);
        __w.Write(table_show_no_style("客户等级", "none", "", "center"));
        parameterContainer.Controls[16].RenderControl(__w);
        __w.Write(table_show_no_style("客户群组", "none", "", "center"));
        parameterContainer.Controls[17].RenderControl(__w);
        // The main-salesperson caption is the last "''" column before the run of date and contact
        // columns, and all of those pass "none".
        __w.Write(table_show_no_style("主业务员", "''", "", "center"));
        parameterContainer.Controls[18].RenderControl(__w);
        __w.Write(table_show_no_style("首次接触日期", "none", "", "center"));
        parameterContainer.Controls[19].RenderControl(__w);
        __w.Write(table_show_no_style("单位电话", "none", "", "center"));
        parameterContainer.Controls[20].RenderControl(__w);
        __w.Write(table_show_no_style("单位传真", "none", "", "center"));
        parameterContainer.Controls[21].RenderControl(__w);
        __w.Write(table_show_no_style("单位网址", "none", "", "center"));
        parameterContainer.Controls[22].RenderControl(__w);
        __w.Write(table_show_no_style("单位Email", "none", "", "center"));
        parameterContainer.Controls[23].RenderControl(__w);
        // The last-operation-time caption is the only "''" column among the date captions. The
        // registration, review and entry times that follow use "none".
        __w.Write(table_show_no_style("最近操作时间", "''", "", "center"));

        parameterContainer.Controls[24].RenderControl(__w);
        __w.Write(table_show_no_style("注册时间", "none", "", "center"));
        parameterContainer.Controls[25].RenderControl(__w);
        __w.Write(table_show_no_style("审核时间", "none", "", "center"));
        parameterContainer.Controls[26].RenderControl(__w);
        __w.Write(table_show_no_style("录入时间", "none", "", "center"));
        parameterContainer.Controls[27].RenderControl(__w);
        __w.Write(table_show_no_style("产品编码", "none", "", "center"));
        parameterContainer.Controls[28].RenderControl(__w);
        __w.Write(table_show_no_style("产品名称", "none", "", "center"));
        parameterContainer.Controls[29].RenderControl(__w);
        __w.Write(table_show_no_style("需求量", "none", "", "center"));
        // Child 30 is the last fixed child and is rendered before the optional columns, so the
        // dynamic cells begin at child 31. Nothing later in this method touches children 0 to 30
        // again.
        parameterContainer.Controls[30].RenderControl(__w);



        // Appending "CS" and comparing with "CS" is true only when result_filed_list is neither
        // null nor empty. In C#, null + "CS" and "" + "CS" both give "CS", while "p$Name$" + "CS"
        // does not. When there is no list, the method goes straight to closing the row. The same
        // test recurs below for filed_link.
        if (result_filed_list + "CS" != "CS")
        {
            // filed_link is reassigned and filed_link_style is reset for every '$' entry, so
            // neither value carries over from one extra column to the next.
            String filed_link = "";
            String filed_link_style = "";
            // Splitting on ',' keeps empty pieces, so "a,,b" gives three entries with an empty
            // middle one. Empty entries contain no '$' and are skipped by the test below.
            string[] filed_array = result_filed_list.Split(',');
            // init_num counts only the entries that contain '$'. It starts at zero on every render
            // call, so the first such entry makes it 1 and the computed position starts from
            // init_sql_array_num + 1.
            int init_num = 0;
            for (int i = 0; i < filed_array.Length; i++)
            {

                // Entries without '$' produce no cell and do not advance init_num, so they leave
                // the child numbering of later entries unchanged. Example: for
                // "x,p$Name$,q$Code$openItem", x is skipped, p$Name$ gets init_num 1 and
                // q$Code$openItem gets 2.
                if (filed_array[i].IndexOf("$") > -1)
                {
                    // The increment comes before the cell is written, so the first '$' entry
                    // already counts as 1 when its child position is computed.
                    init_num = init_num + 1;
                    // Resetting here keeps the blue link style of an earlier entry off a cell
                    // whose own link part is empty.
                    filed_link_style = "";
                    // The entry must split into at least three parts: part 1 is the caption, part
                    // 2 the script function name, and part 0 is not read here. "p$Name$" splits
                    // into "p", "Name" and "", so it has a caption and no link. "p$Name" splits
                    // into only two parts, and indexing [2] then throws IndexOutOfRangeException,
                    // which aborts the render.
                    string[] single_result = filed_array[i].Split('$');
                    // temp_filed_name is a page field, not a local, so after the loop it holds the
                    // caption of the last '$' entry, and any other code reading it sees that
                    // value.
                    temp_filed_name = single_result[1];
                    // An empty third part leaves filed_link empty and the cell plain. Any parts
                    // after the third are ignored.
                    filed_link = single_result[2];
                    // A non-empty link name makes the cell clickable. The colour, border colour
                    // and pointer cursor set here are written first in the cell's style attribute
                    // below.
                    if (filed_link + "CS" != "CS")
                    {
                        filed_link_style = "color:blue;border-color:black;cursor:pointer;";
                    }
                    // Each '$' entry opens one td and closes it at the end of the same iteration,
                    // so the tags stay paired whichever child, if any, is rendered inside.
                    __w.Write("\r\n            <td ");
                    if (filed_link + "CS" != "CS")
                    {
                            // The inline handlers switch the text between red and blue on hover.
                            // On click they call the function named by filed_link with the cell's
                            // innerHTML, but only when that HTML is non-empty, using the same
                            // append-"CS" test in script. filed_link is emitted verbatim as the
                            // callee, so it must name a function that the page's script defines.
                            __w.Write(" onmouseover=\"this.style.color='red';\" onmouseout=\"this.style.color='blue';\" onclick=\"if(this.innerHTML+'CS'!='CS'){");
                            __w.Write(filed_link);
                            __w.Write("(this.innerHTML);}\"");
                    }
                    // The style attribute is built from three parts in order: the link style
                    // (empty for plain cells), word-wrap rules that let long unbroken values break
                    // inside the cell, and table_show_no_style output for this caption with
                    // "none". The attribute value closes only after all three are written.
                    __w.Write(" style=\"");
                    __w.Write(filed_link_style);
                    __w.Write("word-wrap:break-word;word-break:break-all;");
                    // Unlike in the fixed header, this result lands inside the style attribute
                    // rather than in the cell body. The caption itself is never written as text,
                    // so the cell content comes only from the child chosen below.
                    __w.Write(table_show_no_style(temp_filed_name, "none", "", "center"));
                    // The quote and bracket end the td start tag, so whatever the matching child
                    // renders becomes the cell's content.
                    __w.Write("\">");

                    // At most one of the following tests can match per entry, because the sum is a
                    // single number, and the child index is always the sum plus 29. Example: with
                    // init_sql_array_num 1, the first '$' entry gives 1 + 1 = 2 and renders child
                    // 31, and the second gives 3 and renders child 32. With init_sql_array_num 0,
                    // the first entry sums to 1, matches no test, and its cell stays empty.
                    if (init_sql_array_num + init_num == 2)
                    {
                        parameterContainer.Controls[31].RenderControl(__w);
                    }


                    // A sum of 3 comes from init_sql_array_num 2 with the first entry, or from 1
                    // with the second; either way child 32 is used. The child depends only on the
                    // total, not on which entry produced it.
                    if (init_sql_array_num + init_num == 3)
                    {
                        parameterContainer.Controls[32].RenderControl(__w);
                    }


                    // init_num rises by one per '$' entry, so the sums within one call are all
                    // different and no child is rendered twice in the same row. Children whose
                    // sums are never reached are not rendered by this method at all.
                    if (init_sql_array_num + init_num == 4)
                    {
                        parameterContainer.Controls[33].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 5)
                    {
                        parameterContainer.Controls[34].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 6)
                    {
                        parameterContainer.Controls[35].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 7)
                    {
                        parameterContainer.Controls[36].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 8)
                    {
                        parameterContainer.Controls[37].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 9)
                    {
                        parameterContainer.Controls[38].RenderControl(__w);
                    }


                    // Worked case: init_sql_array_num 7 with the third '$' entry gives 7 + 3 = 10,
                    // so child 39 fills that cell.
                    if (init_sql_array_num + init_num == 10)
                    {
                        parameterContainer.Controls[39].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 11)
                    {
                        parameterContainer.Controls[40].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 12)
                    {
                        parameterContainer.Controls[41].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 13)
                    {
                        parameterContainer.Controls[42].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 14)
                    {
                        parameterContainer.Controls[43].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 15)
                    {
                        parameterContainer.Controls[44].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 16)
                    {
                        parameterContainer.Controls[45].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 17)
                    {
                        parameterContainer.Controls[46].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 18)
                    {
                        parameterContainer.Controls[47].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 19)
                    {
                        parameterContainer.Controls[48].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 20)
                    {
                        parameterContainer.Controls[49].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 21)
                    {
                        parameterContainer.Controls[50].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 22)
                    {
                        parameterContainer.Controls[51].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 23)
                    {
                        parameterContainer.Controls[52].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 24)
                    {
                        parameterContainer.Controls[53].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 25)
                    {
                        parameterContainer.Controls[54].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 26)
                    {
                        parameterContainer.Controls[55].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 27)
                    {
                        parameterContainer.Controls[56].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 28)
                    {
                        parameterContainer.Controls[57].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 29)
                    {
                        parameterContainer.Controls[58].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 30)
                    {
                        parameterContainer.Controls[59].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 31)
                    {
                        parameterContainer.Controls[60].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 32)
                    {
                        parameterContainer.Controls[61].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 33)
                    {
                        parameterContainer.Controls[62].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 34)
                    {
                        parameterContainer.Controls[63].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 35)
                    {
                        parameterContainer.Controls[64].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 36)
                    {
                        parameterContainer.Controls[65].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 37)
                    {
                        parameterContainer.Controls[66].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 38)
                    {
                        parameterContainer.Controls[67].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 39)
                    {
                        parameterContainer.Controls[68].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 40)
                    {
                        parameterContainer.Controls[69].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 41)
                    {
                        parameterContainer.Controls[70].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 42)
                    {
                        parameterContainer.Controls[71].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 43)
                    {
                        parameterContainer.Controls[72].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 44)
                    {
                        parameterContainer.Controls[73].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 45)
                    {
                        parameterContainer.Controls[74].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 46)
                    {
                        parameterContainer.Controls[75].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 47)
                    {
                        parameterContainer.Controls[76].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 48)
                    {
                        parameterContainer.Controls[77].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 49)
                    {
                        parameterContainer.Controls[78].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 50)
                    {
                        parameterContainer.Controls[79].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 51)
                    {
                        parameterContainer.Controls[80].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 52)
                    {
                        parameterContainer.Controls[81].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 53)
                    {
                        parameterContainer.Controls[82].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 54)
                    {
                        parameterContainer.Controls[83].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 55)
                    {
                        parameterContainer.Controls[84].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 56)
                    {
                        parameterContainer.Controls[85].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 57)
                    {
                        parameterContainer.Controls[86].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 58)
                    {
                        parameterContainer.Controls[87].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 59)
                    {
                        parameterContainer.Controls[88].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 60)
                    {
                        parameterContainer.Controls[89].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 61)
                    {
                        parameterContainer.Controls[90].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 62)
                    {
                        parameterContainer.Controls[91].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 63)
                    {
                        parameterContainer.Controls[92].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 64)
                    {
                        parameterContainer.Controls[93].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 65)
                    {
                        parameterContainer.Controls[94].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 66)
                    {
                        parameterContainer.Controls[95].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 67)
                    {
                        parameterContainer.Controls[96].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 68)
                    {
                        parameterContainer.Controls[97].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 69)
                    {
                        parameterContainer.Controls[98].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 70)
                    {
                        parameterContainer.Controls[99].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 71)
                    {
                        parameterContainer.Controls[100].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 72)
                    {
                        parameterContainer.Controls[101].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 73)
                    {
                        parameterContainer.Controls[102].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 74)
                    {
                        parameterContainer.Controls[103].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 75)
                    {
                        parameterContainer.Controls[104].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 76)
                    {
                        parameterContainer.Controls[105].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 77)
                    {
                        parameterContainer.Controls[106].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 78)
                    {
                        parameterContainer.Controls[107].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 79)
                    {
                        parameterContainer.Controls[108].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 80)
                    {
                        parameterContainer.Controls[109].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 81)
                    {
                        parameterContainer.Controls[110].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 82)
                    {
                        parameterContainer.Controls[111].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 83)
                    {
                        parameterContainer.Controls[112].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 84)
                    {
                        parameterContainer.Controls[113].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 85)
                    {
                        parameterContainer.Controls[114].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 86)
                    {
                        parameterContainer.Controls[115].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 87)
                    {
                        parameterContainer.Controls[116].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 88)
                    {
                        parameterContainer.Controls[117].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 89)
                    {
                        parameterContainer.Controls[118].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 90)
                    {
                        parameterContainer.Controls[119].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 91)
                    {
                        parameterContainer.Controls[120].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 92)
                    {
                        parameterContainer.Controls[121].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 93)
                    {
                        parameterContainer.Controls[122].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 94)
                    {
                        parameterContainer.Controls[123].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 95)
                    {
                        parameterContainer.Controls[124].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 96)
                    {
                        parameterContainer.Controls[125].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 97)
                    {
                        parameterContainer.Controls[126].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 98)
                    {
                        parameterContainer.Controls[127].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 99)
                    {
                        parameterContainer.Controls[128].RenderControl(__w);
                    }


                    // The offset holds all the way down the chain: a sum of 100 renders child 100
                    // + 29 = 129.
                    if (init_sql_array_num + init_num == 100)
                    {
                        parameterContainer.Controls[129].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 101)
                    {
                        parameterContainer.Controls[130].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 102)
                    {
                        parameterContainer.Controls[131].RenderControl(__w);
                    }
                    if (init_sql_array_num + init_num == 103)
                    {
                        parameterContainer.Controls[132].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 104)
                    {
                        parameterContainer.Controls[133].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 105)
                    {
                        parameterContainer.Controls[134].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 106)
                    {
                        parameterContainer.Controls[135].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 107)
                    {
                        parameterContainer.Controls[136].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 108)
                    {
                        parameterContainer.Controls[137].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 109)
                    {
                        parameterContainer.Controls[138].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 110)
                    {
                        parameterContainer.Controls[139].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 111)
                    {
                        parameterContainer.Controls[140].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 112)
                    {
                        parameterContainer.Controls[141].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 113)
                    {
                        parameterContainer.Controls[142].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 114)
                    {
                        parameterContainer.Controls[143].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 115)
                    {
                        parameterContainer.Controls[144].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 116)
                    {
                        parameterContainer.Controls[145].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 117)
                    {
                        parameterContainer.Controls[146].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 118)
                    {
                        parameterContainer.Controls[147].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 119)
                    {
                        parameterContainer.Controls[148].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 120)
                    {
                        parameterContainer.Controls[149].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 121)
                    {
                        parameterContainer.Controls[150].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 122)
                    {
                        parameterContainer.Controls[151].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 123)
                    {
                        parameterContainer.Controls[152].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 124)
                    {
                        parameterContainer.Controls[153].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 125)
                    {
                        parameterContainer.Controls[154].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 126)
                    {
                        parameterContainer.Controls[155].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 127)
                    {
                        parameterContainer.Controls[156].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 128)
                    {
                        parameterContainer.Controls[157].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 129)
                    {
                        parameterContainer.Controls[158].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 130)
                    {
                        parameterContainer.Controls[159].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 131)
                    {
                        parameterContainer.Controls[160].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 132)
                    {
                        parameterContainer.Controls[161].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 133)
                    {
                        parameterContainer.Controls[162].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 134)
                    {
                        parameterContainer.Controls[163].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 135)
                    {
                        parameterContainer.Controls[164].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 136)
                    {
                        parameterContainer.Controls[165].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 137)
                    {
                        parameterContainer.Controls[166].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 138)
                    {
                        parameterContainer.Controls[167].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 139)
                    {
                        parameterContainer.Controls[168].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 140)
                    {
                        parameterContainer.Controls[169].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 141)
                    {
                        parameterContainer.Controls[170].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 142)
                    {
                        parameterContainer.Controls[171].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 143)
                    {
                        parameterContainer.Controls[172].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 144)
                    {
                        parameterContainer.Controls[173].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 145)
                    {
                        parameterContainer.Controls[174].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 146)
                    {
                        parameterContainer.Controls[175].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 147)
                    {
                        parameterContainer.Controls[176].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 148)
                    {
                        parameterContainer.Controls[177].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 149)
                    {
                        parameterContainer.Controls[178].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 150)
                    {
                        parameterContainer.Controls[179].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 151)
                    {
                        parameterContainer.Controls[180].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 152)
                    {
                        parameterContainer.Controls[181].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 153)
                    {
                        parameterContainer.Controls[182].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 154)
                    {
                        parameterContainer.Controls[183].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 155)
                    {
                        parameterContainer.Controls[184].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 156)
                    {
                        parameterContainer.Controls[185].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 157)
                    {
                        parameterContainer.Controls[186].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 158)
                    {
                        parameterContainer.Controls[187].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 159)
                    {
                        parameterContainer.Controls[188].RenderControl(__w);
                    }
                    if (init_sql_array_num + init_num == 160)
                    {
                        parameterContainer.Controls[189].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 161)
                    {
                        parameterContainer.Controls[190].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 162)
                    {
                        parameterContainer.Controls[191].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 163)
                    {
                        parameterContainer.Controls[192].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 164)
                    {
                        parameterContainer.Controls[193].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 165)
                    {
                        parameterContainer.Controls[194].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 166)
                    {
                        parameterContainer.Controls[195].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 167)
                    {
                        parameterContainer.Controls[196].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 168)
                    {
                        parameterContainer.Controls[197].RenderControl(__w);
                    }
                    if (init_sql_array_num + init_num == 169)
                    {
                        parameterContainer.Controls[198].RenderControl(__w);
                    }
                    if (init_sql_array_num + init_num == 170)
                    {
                        parameterContainer.Controls[199].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 171)
                    {
                        parameterContainer.Controls[200].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 172)
                    {
                        parameterContainer.Controls[201].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 173)
                    {
                        parameterContainer.Controls[202].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 174)
                    {
                        parameterContainer.Controls[203].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 175)
                    {
                        parameterContainer.Controls[204].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 176)
                    {
                        parameterContainer.Controls[205].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 177)
                    {
                        parameterContainer.Controls[206].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 178)
                    {
                        parameterContainer.Controls[207].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 179)
                    {
                        parameterContainer.Controls[208].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 180)
                    {
                        parameterContainer.Controls[209].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 181)
                    {
                        parameterContainer.Controls[210].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 182)
                    {
                        parameterContainer.Controls[211].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 183)
                    {
                        parameterContainer.Controls[212].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 184)
                    {
                        parameterContainer.Controls[213].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 185)
                    {
                        parameterContainer.Controls[214].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 186)
                    {
                        parameterContainer.Controls[215].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 187)
                    {
                        parameterContainer.Controls[216].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 188)
                    {
                        parameterContainer.Controls[217].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 189)
                    {
                        parameterContainer.Controls[218].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 190)
                    {
                        parameterContainer.Controls[219].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 191)
                    {
                        parameterContainer.Controls[220].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 192)
                    {
                        parameterContainer.Controls[221].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 193)
                    {
                        parameterContainer.Controls[222].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 194)
                    {
                        parameterContainer.Controls[223].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 195)
                    {
                        parameterContainer.Controls[224].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 196)
                    {
                        parameterContainer.Controls[225].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 197)
                    {
                        parameterContainer.Controls[226].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 198)
                    {
                        parameterContainer.Controls[227].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 199)
                    {
                        parameterContainer.Controls[228].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 200)
                    {
                        parameterContainer.Controls[229].RenderControl(__w);
                    }


                    if (init_sql_array_num + init_num == 201)
                    {
                        // 201 is the largest sum handled. An entry whose sum exceeds it, such as
                        // the second '$' entry with init_sql_array_num 200, still gets a styled
                        // cell but no content, and children past 230 are never rendered here.
                        parameterContainer.Controls[230].RenderControl(__w);
                    }
                    // Closing the cell inside the '$' branch matches the td opened in the same
                    // iteration. Skipped entries write nothing at all.
                    __w.Write("</td>\r\n                        ");
                }
            }
        }
        // The row is closed on every call, including when result_filed_list is empty and no extra
        // cells were written. The matching opening tag is not written by this method.
        __w.Write("\r\n    </tr>\r\n");
    
    }

    /// <summary>
    /// Builds the message label. ApplyStyleSheetSkin(this) runs before any property is assigned, so
    /// the page's stylesheet theme is applied first, and the ID, text, height, colour and font set
    /// afterwards override any theme values for those properties. Visible is never set here; it is
    /// decided only when the label is data-bound, through the handler attached at the end.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private global::System.Web.UI.WebControls.Label __BuildControl__control251()
    {
        global::System.Web.UI.WebControls.Label __ctrl;
        __ctrl = new global::System.Web.UI.WebControls.Label();
        __ctrl.ApplyStyleSheetSkin(this);
        __ctrl.ID = "lbmessage";
        __ctrl.Text = "未查到相关的数据！";
        // The height is 24 pixels because of UnitType.Pixel. FontUnit.Medium below is a named font
        // size, not a pixel value.
        __ctrl.Height = new global::System.Web.UI.WebControls.Unit(24D, global::System.Web.UI.WebControls.UnitType.Pixel);
        __ctrl.ForeColor = global::System.Drawing.Color.Red;
        __ctrl.Font.Size = global::System.Web.UI.WebControls.FontUnit.Medium;
        __ctrl.Font.Bold = true;
        // This handler is what ties the label's visibility to Repeater1. Without it, the label
        // keeps the default Visible value of true whenever its row renders.
        __ctrl.DataBinding += new global::System.EventHandler(this.__DataBinding__control251);

        return __ctrl;
    }

    /// <summary>
    /// Shows the label only when Repeater1 has no items. Items.Count == 0 yields a bool, ToString
    /// turns it into "True" or "False", and Boolean.Parse turns that back into the same bool. The
    /// count is read at the moment this label binds, so the result reflects whatever items
    /// Repeater1 holds at that point.
    /// </summary>
    public void __DataBinding__control251(object sender, global::System.EventArgs e)
    {

        // sender is the label this handler was attached to in __BuildControl__control251.
        global::System.Web.UI.WebControls.Label Target = ((global::System.Web.UI.WebControls.Label)(sender));
        global::System.Web.UI.WebControls.RepeaterItem Container;
        // The binding container is cast to RepeaterItem, so the label is expected to sit inside a
        // Repeater item. A non-null container of another type makes the cast throw
        // InvalidCastException before visibility is set.
        Container = ((global::System.Web.UI.WebControls.RepeaterItem)(Target.BindingContainer));
        Target.Visible = Boolean.Parse((Repeater1.Items.Count == 0).ToString());
    }

    /// <summary>
    /// Builds the single cell of the message row: centred, spanning 20 columns, and holding a line
    /// break followed by the message label. The two AddParsedSubObject calls set the render order,
    /// so the break is written before the label.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private global::System.Web.UI.HtmlControls.HtmlTableCell __BuildControl__control250()
    {
        global::System.Web.UI.HtmlControls.HtmlTableCell __ctrl;
        __ctrl = new global::System.Web.UI.HtmlControls.HtmlTableCell("td");
        __ctrl.Align = "center";
        __ctrl.ColSpan = 20;
        // Children go in through IParserAccessor.AddParsedSubObject, and for this cell they end up
        // in its Controls collection in call order.
        global::System.Web.UI.IParserAccessor __parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));

        __parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("<br/>"));

        // The label is built, with its binding handler already attached, before it is added, so it
        // arrives in the cell ready to decide its visibility.
        global::System.Web.UI.WebControls.Label __ctrl1 = this.__BuildControl__control251();

        __parser.AddParsedSubObject(__ctrl1);

        return __ctrl;
    }

    /// <summary>
    /// Adds the message cell to the cell collection that __BuildControl__control248 passes in, so
    /// the row ends up with just this one cell.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private void __BuildControl__control249(global::System.Web.UI.HtmlControls.HtmlTableCellCollection __ctrl)
    {
        global::System.Web.UI.HtmlControls.HtmlTableCell __ctrl1 = this.__BuildControl__control250();

        __ctrl.Add(__ctrl1);
    }

    /// <summary>
    /// Builds the message row Tr1 with a white background and its single cell, then attaches
    /// __DataBinding__control248. The cells are filled in before that handler is attached, so the
    /// row, cell and label all exist by the time binding reaches any of them. TemplateControl is
    /// set to this page instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private global::System.Web.UI.HtmlControls.HtmlTableRow __BuildControl__control248()
    {
        global::System.Web.UI.HtmlControls.HtmlTableRow __ctrl;
        __ctrl = new global::System.Web.UI.HtmlControls.HtmlTableRow();
        __ctrl.TemplateControl = this;
        __ctrl.ID = "Tr1";
        __ctrl.BgColor = "#ffffff";
        // Passing __ctrl.Cells lets the helper add straight into this row, so no separate
        // collection has to be copied over.
        this.__BuildControl__control249(__ctrl.Cells);
        __ctrl.DataBinding += new global::System.EventHandler(this.__DataBinding__control248);

        return __ctrl;
    }

}
}
