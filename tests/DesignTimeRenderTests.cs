/*
 * Tests how SDXGrid renders its HTML in two settings: with no HttpContext, and with a fake request
 * set as HttpContext.Current. Each test builds the same one-column, one-row grid, renders it into
 * a StringWriter and checks substrings of the output. The request test must clear
 * HttpContext.Current afterwards so that later tests run without a request.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Xunit;

using SydaNia;

namespace SydaNia.Tests
{
    public class DesignTimeRenderTests
    {
        // A grid of one column, Name headed Product, over a DataTable of one row, Apple.
        private static SDXGrid NewGrid()
        {
            DataTable table = new DataTable("Products");
            table.Columns.Add("Name", typeof(string));
            table.Rows.Add("Apple");

            SDXGrid grid = new SDXGrid();
            grid.ID = "Grid";
            grid.AutoGenerateColumns = false;
            BoundField field = new BoundField();
            field.DataField = "Name";
            field.HeaderText = "Product";
            grid.Columns.Add(field);
            grid.DataSource = table;
            return grid;
        }

        [Fact]
        public void WithoutARequestTheGroupByBarTheNavigatorAndTheGridAreRendered()
        {
            SDXGrid grid = NewGrid();
            // The image paths asserted below start with this value, so "sdxgrid" yields
            // "sdxgrid/images/refresh.gif".
            grid.ResourcePath = "sdxgrid";
            grid.DataBind();

            StringWriter writer = new StringWriter();
            grid.RenderControl(new HtmlTextWriter(writer));
            string html = writer.ToString();

            Assert.Contains("Drag Here...", html);
            Assert.Contains("src=\"sdxgrid/images/sp_icoSearch.gif\"", html);
            Assert.Contains("src=\"sdxgrid/images/refresh.gif\"", html);
            Assert.Contains("Product", html);
            Assert.Contains("Apple", html);
            // Checks the order of the output: the group-by text comes before the navigator's
            // refresh image, which comes before the data row.
            Assert.True(html.IndexOf("Drag Here...") < html.IndexOf("refresh.gif") && html.IndexOf("refresh.gif") < html.IndexOf("Apple"));
        }

        [Fact]
        public void InARequestADataTableIsWrittenAsScriptThatLoadsFromTheDefaultResourcePath()
        {
            // There is no DataBind call here, yet the test expects the Apple row in the script,
            // taken from the DataTable source.
            SDXGrid grid = NewGrid();
            // Static client IDs keep the script object named by the ID "Grid", as the last
            // assertion expects.
            grid.ClientIDMode = ClientIDMode.Static;

            StringWriter writer = new StringWriter();
            // The response shares the renderer's writer, so output sent through the response also
            // lands in html.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(writer));
            try
            {
                grid.RenderControl(new HtmlTextWriter(writer));
            }
            finally
            {
                // Clearing the static context in finally keeps it from leaking into other tests,
                // even when rendering throws.
                HttpContext.Current = null;
            }
            string html = writer.ToString();

            Assert.Contains("<link href=\"sdxgrid/css/style.css\"", html);
            Assert.Contains("src=\"sdxgrid/js/SDXGrid.js\"", html);
            Assert.Contains("Grid.Datas.InsertData(new Array(\"Apple\"))", html);
        }
    }
}
