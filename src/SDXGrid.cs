/*
 * Extends GridView so that its data and settings are handed to client-side script files loaded
 * from ResourcePath. At render time it writes stylesheet links and script includes, then a script
 * block. That block builds a client object named after ClientID, copies the Allow flags and the
 * styles into it, adds one InsertData call per data row and one InsertColumn call per bound
 * column, and then initializes the object. Edits come back as a posted form whose URL-decoded body
 * is XML wrapping a diffgram. OnLoad rebuilds a DataTable from it with original, modified, deleted
 * and added rows, raises OnUpdate with its DataSet and ends the response, so whatever the handler
 * writes, for example through AcceptChanges, is the whole reply. The custom styles are created
 * lazily and shared by LoadDefaultStyles, the script writers and the fallback tables that Render
 * uses when the current response cannot be written to.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Xml;

namespace SydaNia
{
    /// <summary>
    /// The ToolboxData markup is what a visual designer inserts for a new instance, with {0}
    /// replaced by the registered tag prefix.
    /// </summary>
    [DefaultProperty("Text"), ToolboxData("<{0}:SDXGrid runat=server></{0}:SDXGrid>")]


    public class SDXGrid : System.Web.UI.WebControls.GridView
    {
        #region Properties

        bool debugMode = false;
        /// <summary>
        /// Render copies this onto the client object, but it first forces it to false when no
        /// EmptyDataTemplate is set, whatever was assigned here.
        /// </summary>
        bool allowEditTemplate = false;
        /// <summary>
        /// These Allow flags default to true. Render copies each one onto the client object as a
        /// lowercase true or false literal; OnLoad does not read them when it applies a posted
        /// update.
        /// </summary>
        bool allowEdit = true;
        bool allowDelete = true;
        bool allowAdd = true;
        bool allowSearch = true;
        bool allowGroupBy = true;
        bool allowResize = true;


        public bool DebugMode
        {
            get { return debugMode; }
            set { debugMode = value; }
        }
        
        public bool AllowEditTemplate
        {
            get { return allowEditTemplate; }
            set { allowEditTemplate = value; }
        }
        
        public bool AllowEdit
        {
            get { return allowEdit; }
            set { allowEdit = value; }
        }
        
        public bool AllowDelete
        {

            get { return allowDelete; }
            set { allowDelete = value; }
        }
        
        public bool AllowAdd
        {

            get { return allowAdd; }
            set { allowAdd = value; }
        }
        
        public bool AllowSearch
        {

            get { return allowSearch; }
            set { allowSearch = value; }
        }
        
        public bool AllowGroupBy
        {

            get { return allowGroupBy; }
            set { allowGroupBy = value; }
        }        

        public bool AllowResize
        {

            get { return allowResize; }
            set { allowResize = value; }
        }



        /// <summary>
        /// An empty value stands for the default folder, which the ResourcePath getter supplies.
        /// </summary>
        string resourcePath = string.Empty;

        public string ResourcePath
        {
            // Normalizes the path so that it always ends with a separator and JSPath, CSSPath and
            // IMGPath can append a subfolder directly. Empty gives sdxgrid/, res gives res/, and
            // res\ or res/ is returned unchanged.
            get
            {

                if (resourcePath == string.Empty) return "sdxgrid/";
                if (resourcePath.EndsWith("/") || resourcePath.EndsWith("\\")) return resourcePath;
                return resourcePath + "/";
            }
            set
            {
                resourcePath = value;
            }
        }
        
        /// <summary>
        /// Render loads the script files from this folder; for example, a ResourcePath of res/
        /// gives res/js/.
        /// </summary>
        private string JSPath
        {
            get
            {
                  return (ResourcePath + "js/");
            }
        }

        private string CSSPath
        {
            get
            {
                    return (ResourcePath + "css/");
            }
        }

        private string IMGPath
        {
            get
            {
                    return (ResourcePath + "images/");
            }
        }

        /// <summary>
        /// Like the other custom styles below, this is created on first access. When the control is
        /// already tracking view state, the new style starts tracking too, so later changes to it
        /// are recorded as dirty. The setter replaces the object without starting tracking.
        /// </summary>
        private TableItemStyle searchStyle;
        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true), Category("Style")]
        public TableItemStyle SearchStyle
        {
            get
            {
                if (searchStyle == null)
                {
                    searchStyle = new TableItemStyle();
                    if (IsTrackingViewState)
                        ((IStateManager)searchStyle).TrackViewState();
                }
                return searchStyle;
            }
            set { searchStyle = value; }
        }

        private TableStyle groupByTableStyle;
        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true), Category("Style")]
        public TableStyle GroupByTableStyle
        {
            get
            {
                if (groupByTableStyle == null)
                {
                    groupByTableStyle = new TableStyle();
                    if (IsTrackingViewState)
                        ((IStateManager)groupByTableStyle).TrackViewState();
                }
                return groupByTableStyle;
            }
            set { groupByTableStyle = value; }
        }

        private TableItemStyle groupByTableItemStyle;
        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true), Category("Style")]
        public TableItemStyle GroupByTableItemStyle
        {
            get
            {
                if (groupByTableItemStyle == null)
                {
                    groupByTableItemStyle = new TableItemStyle();
                    if (IsTrackingViewState)
                        ((IStateManager)groupByTableItemStyle).TrackViewState();
                }
                return groupByTableItemStyle;
            }
            set { groupByTableItemStyle = value; }
        }

        private TableItemStyle groupByItemStyle;
        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true), Category("Style")]
        public TableItemStyle GroupByItemStyle
        {
            get
            {
                if (groupByItemStyle == null)
                {
                    groupByItemStyle = new TableItemStyle();
                    if (IsTrackingViewState)
                        ((IStateManager)groupByItemStyle).TrackViewState();
                }
                return groupByItemStyle;
            }
            set { groupByItemStyle = value; }
        }

        private TableItemStyle selectorItemStyle;
        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true), Category("Style")]
        public TableItemStyle SelectorItemStyle
        {
            get
            {
                if (selectorItemStyle == null)
                {
                    selectorItemStyle = new TableItemStyle();
                    if (IsTrackingViewState)
                        ((IStateManager)selectorItemStyle).TrackViewState();
                }
                return this.selectorItemStyle;
            }
            set { selectorItemStyle = value; }
        }

        private TableStyle navigatorStyle;
        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true), Category("Style")]
        public TableStyle NavigatorStyle
        {
            get
            {
                if (navigatorStyle == null)
                {
                    navigatorStyle = new TableStyle();
                    if (IsTrackingViewState)
                        ((IStateManager)navigatorStyle).TrackViewState();
                }
                return navigatorStyle;
            }
            set { navigatorStyle = value; }
        }
#endregion Properties


        #region Events
        /// <summary>
        /// OnLoad raises this with the DataSet rebuilt from a posted diffgram, just before it ends
        /// the response.
        /// </summary>
        public event EH_OnUpdate OnUpdate;
        /// <summary>
        /// With no subscriber, an update post does nothing except end the response with an empty
        /// body.
        /// </summary>
        protected virtual void E_OnUpdate(OnUpdateEventArgs e)
        {
            if (OnUpdate != null)
                OnUpdate(this, e);
        }
        #endregion Events

        #region Constructors

        /// <summary>
        /// Defaults are applied at construction, so style values set later from markup or code
        /// override them.
        /// </summary>
        public SDXGrid()
        {
            LoadDefaultStyles();
        }

        #endregion Constructors

        #region Function Members

        /// <summary>
        /// Sets fonts, colors and borders on the inherited and custom styles. Reading the custom
        /// style getters here also creates those objects, before any view-state tracking begins.
        /// </summary>
        private void LoadDefaultStyles()
        {
            HeaderStyle.BackColor = System.Drawing.Color.Gray;
            HeaderStyle.BorderColor = System.Drawing.Color.FromArgb(247, 239, 231);
            HeaderStyle.Font.Name = "Microsoft Sans Serif";
            HeaderStyle.Font.Size = new System.Web.UI.WebControls.FontUnit(10);

            SelectorItemStyle.BackColor = System.Drawing.Color.Gray;
            SelectorItemStyle.BorderColor = System.Drawing.Color.FromArgb(247, 239, 231);

            RowStyle.BorderColor = System.Drawing.Color.FromArgb(173, 170, 156);
            RowStyle.Font.Name = "Microsoft Sans Serif";
            RowStyle.Font.Size = new System.Web.UI.WebControls.FontUnit(10);
            RowStyle.BorderColor = System.Drawing.Color.FromArgb(173, 170, 156); ;

            AlternatingRowStyle.BorderColor = System.Drawing.Color.FromArgb(173, 170, 156);
            AlternatingRowStyle.Font.Name = "Microsoft Sans Serif";
            AlternatingRowStyle.Font.Size = new System.Web.UI.WebControls.FontUnit(10);
            AlternatingRowStyle.BorderColor = System.Drawing.Color.FromArgb(173, 170, 156); ;

            SelectedRowStyle.BackColor = System.Drawing.Color.FromArgb(49, 105, 198);

            NavigatorStyle.BorderColor = System.Drawing.Color.FromArgb(156, 154, 206);
            NavigatorStyle.BackColor = System.Drawing.Color.Gray;

            PagerStyle.BackColor = System.Drawing.Color.White;
            PagerStyle.Font.Name = "Microsoft Sans Serif";
            PagerStyle.Font.Size = new System.Web.UI.WebControls.FontUnit(10);

            SearchStyle.BackColor = System.Drawing.Color.FromArgb(206, 243, 206);
            SearchStyle.Font.Name = "Microsoft Sans Serif";
            SearchStyle.Font.Size = new System.Web.UI.WebControls.FontUnit(10);

            GroupByTableStyle.CellSpacing = 1;
            GroupByTableStyle.CellPadding = 1;
            GroupByTableStyle.Font.Name = "Microsoft Sans Serif";
            GroupByTableStyle.Font.Size = new System.Web.UI.WebControls.FontUnit(10);
            GroupByTableStyle.BackColor = System.Drawing.Color.Gray;

            GroupByTableItemStyle.BackColor = System.Drawing.Color.Silver;
            GroupByTableItemStyle.ForeColor = System.Drawing.Color.White;

            // The grid's own border reaches the client through GetStyleHTML(this, ...) in Render.
            BorderWidth = new Unit(1);
            BorderColor = System.Drawing.Color.FromArgb(173, 170, 156);

        }

        /// <summary>
        /// Discards whatever output is buffered so far and writes the text true followed by a
        /// newline. Called from an OnUpdate handler, this is the whole reply, because OnLoad ends
        /// the response right after the event.
        /// </summary>
        public void AcceptChanges()
        {            
            HttpContext.Current.Response.Clear();
            HttpContext.Current.Response.Write("true" + Environment.NewLine);
        }

        /// <summary>
        /// Prefers an assigned DataSource object. Otherwise it looks for the control whose ID
        /// equals DataSourceID and runs that control's Select with default arguments. It returns
        /// null when neither path yields anything.
        /// </summary>
        private Object GetDataSource()
        {
            Object v_returnObject = null;

            if (this.DataSource != null)
            {
                v_returnObject = this.DataSource;
            }  
            else if (this.DataSourceID != "") //datasource varsa... 
            {
                Control v_DataSourceObject = null;

                // Only the direct children of Parent are searched, and if several of them share
                // the ID, the last one wins.
                foreach (Control v_currentControl in this.Parent.Controls) //datasource objectimizi bulalım.
                {
                    if (v_currentControl.ID == this.DataSourceID)
                        v_DataSourceObject = v_currentControl;
                }

                if (v_DataSourceObject != null) //datasourceobjectimiz varsa
                {
                    // The type comparison is exact, so a subclass of either data source type does
                    // not match and the method returns null. Render casts the Select result
                    // itself.
                    if (typeof(AccessDataSource) == v_DataSourceObject.GetType())
                    {
                        AccessDataSource v_accessDataSource = (AccessDataSource)v_DataSourceObject;
                        v_returnObject = v_accessDataSource.Select(new DataSourceSelectArguments());
                    }
                    else if (typeof(SqlDataSource) == v_DataSourceObject.GetType())
                    {
                        SqlDataSource v_sqlDataSource = (SqlDataSource)v_DataSourceObject;
                        v_returnObject = v_sqlDataSource.Select(new DataSourceSelectArguments());
                    }
                }
            }

            return v_returnObject;
        }

        /// <summary>
        /// The type resolver looks the name up only in the assembly that defines object.
        /// System.String or System.Int32 therefore resolve, while a name that is not found there
        /// yields null instead of an exception, because throwOnError is false.
        /// </summary>
        private static Type GetColumnType(string typeName)
        {
            // column types are sent back by their full name; no further assemblies are loaded for them
            return Type.GetType(typeName, assemblyName => null, (assembly, name, ignoreCase) => typeof(object).Assembly.GetType(name, false, ignoreCase), false);
        }

        /// <summary>
        /// Converts posted text for the few column types handled here. A boolean accepts true or
        /// false in any letter case, or 1; any other text gives false, so yes gives false. Int32
        /// falls back to 0 when the text does not parse, so 12a gives 0. DateTime maps empty text
        /// to DBNull and otherwise uses DateTime.Parse under the current culture, which throws on
        /// text it cannot read. Any other column type receives the raw string.
        /// </summary>
        private object getCellValue(DataColumn column, string value)
        {
            bool v_boolValue;

            if (column.DataType == typeof(System.Boolean))
            {
                if (bool.TryParse(value, out v_boolValue))
                    return v_boolValue;
                else
                    if (value == "1")
                        return true;
                    else
                        return false;
            }

            else if (column.DataType == typeof(System.Int32))
            {
                int v_intValue;
                if (int.TryParse(value, out v_intValue))
                    return v_intValue;
                else
                    return 0;
            }

            else if (column.DataType == typeof(System.DateTime))
            {
                if (value == "")
                    return DBNull.Value;
                return DateTime.Parse(value);
            }
            
            return value;
        }

        #region OnLoad

        /// <summary>
        /// Handles the grid's own save post before normal loading. A post counts as an update when
        /// its form body contains the marker anywhere after its first character.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (HttpContext.Current.Request.Form.ToString().IndexOf("JLXGridResponse") > 0)
            {
                XmlDocument v_responseXmlDocument = new XmlDocument();
                v_responseXmlDocument.XmlResolver = null;
                // The whole form body, not a single field, is URL-decoded and parsed as XML, so an
                // update post must consist of one XML document.
                string v_responseString = HttpContext.Current.Server.UrlDecode(HttpContext.Current.Request.Form.ToString());

                v_responseXmlDocument.LoadXml(v_responseString);

                // The path is positional. ChildNodes[1] skips the first top-level node, such as an
                // XML declaration, and the code then takes the first child three levels down; that
                // node's text is the diffgram.
                string v_diffgram = v_responseXmlDocument.ChildNodes[1].ChildNodes[0].ChildNodes[0].ChildNodes[0].InnerText;
                // Substitute markers are turned back into real CDATA delimiters before the inner
                // document is parsed.
                v_diffgram = v_diffgram.Replace("<![CDATA_BEGIN[", "<![CDATA[").Replace("]]END>", "]]>");
                
                XmlDocument v_diffXmlDocument = new XmlDocument();
                v_diffXmlDocument.XmlResolver = null;
                v_diffXmlDocument.LoadXml(v_diffgram);
                DataSet v_dataSet = new DataSet();
                // The table name comes from the TableName attribute of the diffgram's second
                // top-level node.
                DataTable v_dataTable = v_dataSet.Tables.Add(v_diffXmlDocument.ChildNodes[1].Attributes["TableName"].InnerText);

                XmlNodeList v_columnsXmlNodeList = v_diffXmlDocument.SelectNodes("DataSet/Columns"); //tüm kolonları yarat.

                // Only the first Columns element is read, and each of its children defines one
                // column through its Name and DataType elements.
                foreach (XmlNode v_currentXmlNode in v_columnsXmlNodeList[0].ChildNodes)
                {
                    // DataType must be a full type name; see GetColumnType for which names
                    // resolve.
                    v_dataTable.Columns.Add(v_currentXmlNode["Name"].InnerText, GetColumnType(v_currentXmlNode["DataType"].InnerText));
                }

                //tüm datatable'lara SDXGridRowIndex kolonu koyma.
                //bu kolon; datatablelar-updategridview,addrow,delrow,row(...) methodlarına götürülüp
                //etkilenecek tablodaki satır bu kolon değeri ile bulunarak gridview değişiklikleri yapılacak.
                v_dataTable.Columns.Add("SDXGridRowIndex"); 

                //tüm diffgramdaki originaldatalar yeni bir datatable'a yazılıyor.
                XmlNodeList v_modifiedOriginalDatas = v_diffXmlDocument.SelectNodes("DataSet/ModifiedOriginalData");

                // Original rows are loaded first and accepted below so that they become Unchanged.
                // The Modified and Deleted entries then act on them, and these values stay
                // available as the rows' original versions.
                if (v_modifiedOriginalDatas.Count > 0)
                {

                    for (int i = 0; i < v_modifiedOriginalDatas.Count; i++)
                    {
                        XmlNode v_currentXmlNode = v_modifiedOriginalDatas[i];
                        DataRow v_dataRow = v_dataTable.NewRow();

                        foreach (DataColumn v_currentColumn in v_dataTable.Columns)
                        {
                            if (v_currentXmlNode[v_currentColumn.ColumnName] != null)
                                v_dataRow[v_currentColumn.ColumnName] = getCellValue(v_currentColumn, v_currentXmlNode[v_currentColumn.ColumnName].InnerText);
                            else
                                v_dataRow[v_currentColumn.ColumnName] = DBNull.Value;
                        }

                        // The key is stored as text, because the SDXGridRowIndex column was added
                        // without a type and is therefore a string column.
                        v_dataRow["SDXGridRowIndex"] = v_currentXmlNode["SDXGridRowIndex"].InnerText;
                        v_dataTable.Rows.Add(v_dataRow);
                    }

                }

                // Without this call, every row would stay Added, and Delete on an Added row
                // removes it outright instead of marking it Deleted.
                v_dataTable.AcceptChanges();

                //diffgramdaki modified satırlar originaldatalara işleniyor
                XmlNodeList v_modifiedRows = v_diffXmlDocument.SelectNodes("DataSet/Modified");

                if (v_modifiedRows.Count > 0)
                {

                    for (int i = 0; i < v_modifiedRows.Count; i++)
                    {
                        XmlNode v_currentXmlNode = v_modifiedRows[i];
                        // Finds the original row by its row index, doubling quotes for the filter
                        // expression. An index with no matching original row leaves the result
                        // empty, and [0] throws. Example: an original row with index 3 and Name a,
                        // plus a Modified node with index 3 and Name b, gives a Modified row whose
                        // Original version is a and whose Current version is b.
                        DataRow v_dataRow = v_dataTable.Select("SDXGridRowIndex='" + v_currentXmlNode["SDXGridRowIndex"].InnerText.Replace("'", "''") + "'")[0];

                        // Every column is overwritten, so a column missing from the node becomes
                        // DBNull instead of keeping its original value.
                        foreach (DataColumn v_currentColumn in v_dataTable.Columns)
                        {
                            if (v_currentXmlNode[v_currentColumn.ColumnName] != null)
                                v_dataRow[v_currentColumn.ColumnName] = getCellValue(v_currentColumn, v_currentXmlNode[v_currentColumn.ColumnName].InnerText);
                            else
                                v_dataRow[v_currentColumn.ColumnName] = DBNull.Value;
                        }
                    }

                }

                //diffgramdaki delete satırlar siliniyor
                XmlNodeList v_deletedRows = v_diffXmlDocument.SelectNodes("DataSet/Deleted");

                if (v_deletedRows.Count > 0)
                {
                    for (int i = 0; i < v_deletedRows.Count; i++)
                    {
                        XmlNode v_currentXmlNode = v_deletedRows[i];
                        DataRow v_dataRow = v_dataTable.Select("SDXGridRowIndex='" + v_currentXmlNode["SDXGridRowIndex"].InnerText.Replace("'", "''") + "'")[0];
                        // The row was accepted above, so Delete marks it Deleted and keeps its
                        // original values for the handler.
                        v_dataRow.Delete();
                    }
                }

                ////diffgramdaki added satırlar yukarıda eklenen kolonlar ile update ediliyor
                XmlNodeList v_addedRows = v_diffXmlDocument.SelectNodes("DataSet/Added");

                // Added rows are inserted after AcceptChanges, so they keep the Added state.
                if (v_addedRows.Count > 0)
                {
                    for (int i = 0; i < v_addedRows.Count; i++)
                    {
                        XmlNode v_currentXmlNode = v_addedRows[i];
                        DataRow v_dataRow = v_dataTable.NewRow();

                        foreach (DataColumn v_currentColumn in v_dataTable.Columns)
                        {
                            if (v_currentXmlNode[v_currentColumn.ColumnName] != null)
                                v_dataRow[v_currentColumn.ColumnName] = getCellValue(v_currentColumn, v_currentXmlNode[v_currentColumn.ColumnName].InnerText);
                            else
                                v_dataRow[v_currentColumn.ColumnName] = DBNull.Value;
                        }
                        v_dataRow["SDXGridRowIndex"] = v_currentXmlNode["SDXGridRowIndex"].InnerText;
                        v_dataTable.Rows.Add(v_dataRow);
                    }

                }

                // Handlers receive the whole DataSet and can tell the entries apart by RowState:
                // Unchanged, Modified, Deleted or Added.
                E_OnUpdate(new OnUpdateEventArgs(v_dataTable.DataSet));

                // Response.End stops page processing here. For an update post, base.OnLoad and
                // rendering never run, and the reply is only what the handler wrote.
                HttpContext.Current.Response.End();
            }

            base.OnLoad(e);
        }

        #endregion OnLoad

        #region HTML Data &  JavaScript Creator

        /// <summary>
        /// Escapes quotes, backslashes and control characters for a JavaScript string literal
        /// without adding the surrounding quotes; callers add those themselves.
        /// </summary>
        private string ConvertToScriptData(string data)
        {
            return HttpUtility.JavaScriptStringEncode(data);
        }

        /// <summary>
        /// Formats one cell as a JavaScript literal according to its column type; string results
        /// come back without quotes.
        /// </summary>
        private string ConvertToScriptData(DataRow row, DataColumn column)
        {
            if (column.DataType == typeof(string))
            {
                return ConvertToScriptData(row[column].ToString());
            }
            else if (column.DataType == typeof(DateTime))
            {
                if (row[column] != DBNull.Value)
                {
                    DateTime v_dateTime = (DateTime)row[column];
                    // JavaScript Date months count from zero, hence Month - 1, and the time of day
                    // is dropped. For example, month 3, day 15 becomes new Date(year,2,15).
                    return "new Date(" + v_dateTime.Year.ToString() + "," + (v_dateTime.Month - 1).ToString() + "," + v_dateTime.Day.ToString() + ")";
                }
                else
                    return "null";
            }
            else if (column.DataType == typeof(int) || column.DataType == typeof(Int16) || column.DataType == typeof(Int64))
            {
                // A null number becomes 0, so on the client null and zero look the same.
                if (row[column] != DBNull.Value)
                    return row[column].ToString();
                else
                    return "0";
            }
            else if (column.DataType == typeof(bool))
            {
                // Booleans are sent as 1 or 0, and null is sent as 0.
                if (row[column] != DBNull.Value)
                    return (bool)row[column] ? "1" : "0";
                else
                    return "0";
            }

            // Any other type, such as decimal or double, yields an empty string.
            return "";
        }

        /// <summary>
        /// Builds one InsertData call for a row, taking values in Columns order and only from
        /// BoundField columns, the same order Render uses for the InsertColumn calls. Example: with
        /// ClientID grid1 and bound columns Name (string), Age (int) and Active (bool), the call is
        /// grid1.Datas.InsertData(new Array("abc",30,1)).
        /// </summary>
        private string GetRowHTML(DataTable table, DataRow row)
        {
            string datarow = this.ClientID + ".Datas.InsertData(new Array(";

            for (int i = 0; i < Columns.Count; i++)
            {
                DataControlField dataGridField = Columns[i];

                if (dataGridField is BoundField)
                {
                    BoundField dataGridColumn = (BoundField)dataGridField;
                    // Each bound field's DataField must name a column of the table.
                    DataColumn column = table.Columns[dataGridColumn.DataField];

                    if (column.DataType == typeof(string))
                    {
                        datarow += "\"" + ConvertToScriptData(row, column) + "\",";
                    }
                    else
                    {
                        datarow += ConvertToScriptData(row, column) + ",";
                    }
                }
            }
            // Removes the trailing comma left by the loop; with no bound fields the result is
            // InsertData(new Array()).
            datarow = datarow.TrimEnd(',');
            datarow += "))";
            return datarow;
        }

        /// <summary>
        /// Emits script that adds one client column for a BoundField and then sets its schema and
        /// display properties; any other field kind produces an empty string. A column that matches
        /// the first child column of a parent relation becomes a select box whose options come from
        /// the parent table.
        /// </summary>
        private string GetColumnHTML(DataTable table, DataControlField dataGridField, string className, int index)
        {
            string gridColumn = "";


            if (dataGridField is BoundField)
            {
                bool isset = false;
                BoundField dataGridColumn = (BoundField)dataGridField;
                DataColumn column = table.Columns[dataGridColumn.DataField];


                foreach (DataRelation dataRelation in table.ParentRelations)
                {
                    // Only the first child column of each relation is compared, and the first
                    // matching relation ends the search.
                    if (dataRelation.ChildColumns[0].ColumnName == column.ColumnName)
                    {
                        //options
                        gridColumn += "var optionsx = new Array();" + Environment.NewLine;
                        // Each option is a two-element array made of the parent row's columns 0
                        // and 1 as escaped strings, so the parent table needs at least two
                        // columns.
                        for (int i = 0; i < dataRelation.ParentTable.Rows.Count; i++)
                        {
                            DataRow optionRow = dataRelation.ParentTable.Rows[i];
                            gridColumn += "optionsx[" + i.ToString() + "] = new Array();" + Environment.NewLine;
                            gridColumn += "optionsx[" + i.ToString() + "][0] = \"" + ConvertToScriptData(optionRow[0].ToString()) + "\"" + Environment.NewLine;
                            gridColumn += "optionsx[" + i.ToString() + "][1] = \"" + ConvertToScriptData(optionRow[1].ToString()) + "\"" + Environment.NewLine;
                        }
                        //end options
                        gridColumn += "sdxSelectboxField.DataSource = optionsx" + Environment.NewLine;
                        // Select box columns always use the class SmlTblTitle3 and ignore
                        // className.
                        gridColumn += "var gridColumn = " + this.ClientID + ".Columns.InsertColumn( sdxSelectboxField,\"" + column.ColumnName + "\", \"" + dataGridColumn.HeaderText + "\", true,\"SmlTblTitle3\")" + Environment.NewLine;
                        isset = true;
                        break;
                    }
                }
                // isset only skips the type-based branches below; the shared property lines after
                // them still run.
                if (isset)
                {
                }
                else if (column.DataType == typeof(string))
                {
                    gridColumn += "var gridColumn = " + this.ClientID + ".Columns.InsertColumn( sdxStringField,\"" + column.ColumnName + "\",\"" + dataGridColumn.HeaderText + "\", true,\"" + className + "\")" + Environment.NewLine;
                }
                else if (column.DataType == typeof(DateTime))
                {
                    gridColumn += "var gridColumn = " + this.ClientID + ".Columns.InsertColumn( sdxDateField,\"" + column.ColumnName + "\",\"" + dataGridColumn.HeaderText + "\", true,\"" + className + "\")" + Environment.NewLine;
                }
                else if (column.DataType == typeof(int))
                {
                    // Int32, Int16 and Int64 all map to the same number field.
                    gridColumn += "var gridColumn = " + this.ClientID + ".Columns.InsertColumn( sdxNumberField,\"" + column.ColumnName + "\",\"" + dataGridColumn.HeaderText + "\", true,\"" + className + "\")" + Environment.NewLine;
                }
                else if (column.DataType == typeof(Int16))
                {
                    gridColumn += "var gridColumn = " + this.ClientID + ".Columns.InsertColumn( sdxNumberField,\"" + column.ColumnName + "\",\"" + dataGridColumn.HeaderText + "\", true,\"" + className + "\")" + Environment.NewLine;
                }
                else if (column.DataType == typeof(Int64))
                {
                    gridColumn += "var gridColumn = " + this.ClientID + ".Columns.InsertColumn( sdxNumberField,\"" + column.ColumnName + "\",\"" + dataGridColumn.HeaderText + "\", true,\"" + className + "\")" + Environment.NewLine;
                }
                else if (column.DataType == typeof(bool))
                {
                    gridColumn += "var gridColumn = " + this.ClientID + ".Columns.InsertColumn( sdxBooleanField,\"" + column.ColumnName + "\",\"" + dataGridColumn.HeaderText + "\", true,\"" + className + "\")" + Environment.NewLine;
                }

                // Booleans are lowercased into JavaScript literals. DataType is written as a full
                // name such as System.Int32, the form GetColumnType resolves on the way back.
                // DefaultValue is written as text in single quotes, which is empty for DBNull.
                gridColumn += "gridColumn.AllowDBNull = " + column.AllowDBNull.ToString().ToLower() + Environment.NewLine;
                gridColumn += "gridColumn.AutoIncrement = " + column.AutoIncrement.ToString().ToLower() + Environment.NewLine;
                gridColumn += "gridColumn.AutoIncrementStep = " + column.AutoIncrementStep.ToString()+ Environment.NewLine;
                gridColumn += "gridColumn.DefaultValue = '" + column.DefaultValue.ToString() + "'" + Environment.NewLine;
                gridColumn += "gridColumn.DataType = '" + column.DataType.ToString() + "'" + Environment.NewLine;
                gridColumn += "gridColumn.ColumnName = '" + column.ColumnName + "'" + Environment.NewLine;
                gridColumn += "gridColumn.ReadOnly = " + dataGridColumn.ReadOnly.ToString().ToLower() + Environment.NewLine;
                gridColumn += "gridColumn.Visible = " + dataGridColumn.Visible.ToString().ToLower() + Environment.NewLine;
                gridColumn += "gridColumn.Unique = " + column.Unique.ToString().ToLower() + Environment.NewLine;
            }
            return gridColumn;
        }

        #endregion HTML Data &  JavaScript Creator

        #region Style Creator

        /// <summary>
        /// Joins the names with commas and no spaces; an empty array gives an empty string.
        /// </summary>
        private string GetFontNames(string[] _names)
        {

            string v_names = "";

            for (int v_nameIndex = 0; v_nameIndex < _names.Length; v_nameIndex++)
            {
                v_names += _names[v_nameIndex] + ",";
            }

            //delete last ","
            if (v_names != "") v_names = v_names.Substring(0, v_names.Length - 1);

            return v_names;
        }

        /// <summary>
        /// Writes one assignment per font property onto objectString, with Names and Size only when
        /// they are set. Size sends only the number of its unit, so FontUnit(10) becomes '10' and
        /// the unit type is dropped.
        /// </summary>
        private string GetFontHTML(FontInfo font, string objectString)
        {
            return
            objectString + ".Bold = " + font.Bold.ToString().ToLower() + Environment.NewLine +
            objectString + ".Italic = " + font.Italic.ToString().ToLower() + Environment.NewLine +

            (font.Names.Length <= 0 ? "" : objectString + ".Names = '" + GetFontNames(font.Names) + "'" + System.Environment.NewLine) +
            objectString + ".Overline = " + font.Overline.ToString().ToLower() + Environment.NewLine +

            (font.Size == FontUnit.Empty ? "" : objectString + ".Size = '" + font.Size.Unit.Value.ToString().ToLower() + "'" + System.Environment.NewLine) +
            objectString + ".Strikeout = " + font.Strikeout.ToString().ToLower() + Environment.NewLine +
            objectString + ".Underline = " + font.Underline.ToString().ToLower() + Environment.NewLine;
        }

        /// <summary>
        /// Writes assignments only for properties that differ from their Empty or NotSet defaults,
        /// so the client keeps its own defaults for the rest. GridLines is always written,
        /// translated by GetGridLinesString.
        /// </summary>
        private string GetStyleHTML(TableStyle style, string objectString)
        {
            return (style.BackColor == System.Drawing.Color.Empty ? "" : objectString + ".BackColor = '" + GetColorString(style.BackColor) + "'" + System.Environment.NewLine) +
            (style.BorderColor == System.Drawing.Color.Empty ? "" : objectString + ".BorderColor = '" + GetColorString(style.BorderColor) + "'" + System.Environment.NewLine) +

            (style.BorderStyle == System.Web.UI.WebControls.BorderStyle.NotSet ? "" : objectString + ".BorderStyle = '" + style.BorderStyle.ToString().ToLower() + "'" + System.Environment.NewLine) +
            (style.BorderWidth == System.Web.UI.WebControls.Unit.Empty ? "" : objectString + ".BorderWidth = '" + style.BorderWidth.ToString().ToLower() + "'" + System.Environment.NewLine) +

            (style.CssClass == "" ? "" : objectString + ".CssClass = '" + style.CssClass.ToLower() + "'" + System.Environment.NewLine) +
            GetFontHTML(style.Font, objectString + ".Font") +
            (style.ForeColor == System.Drawing.Color.Empty ? "" : objectString + ".ForeColor = '" + GetColorString(style.ForeColor) + "'" + System.Environment.NewLine) +

            (style.Height == System.Web.UI.WebControls.Unit.Empty ? "" : objectString + ".Height = '" + style.Height.ToString().ToLower() + "'" + System.Environment.NewLine) +
            (style.HorizontalAlign == System.Web.UI.WebControls.HorizontalAlign.NotSet ? "" : objectString + ".HorizontalAlign = '" + style.HorizontalAlign.ToString().ToLower() + "'" + System.Environment.NewLine) +

            (style.Width == System.Web.UI.WebControls.Unit.Empty ? "" : objectString + ".Width = '" + style.Width.ToString().ToLower() + "'" + System.Environment.NewLine) +
            (style.CellPadding == System.Web.UI.WebControls.Unit.Empty ? "" : objectString + ".CellPadding = " + style.CellPadding.ToString().ToLower() + System.Environment.NewLine) +
            (style.CellSpacing == System.Web.UI.WebControls.Unit.Empty ? "" : objectString + ".CellSpacing = " + style.CellSpacing.ToString().ToLower() + System.Environment.NewLine) +

            (objectString + ".GridLines= '" + GetGridLinesString(style.GridLines) + "'" + System.Environment.NewLine);
        }

        /// <summary>
        /// Applies the same mapping to the grid control itself. Render passes this, and the call
        /// resolves to this overload because SDXGrid is a GridView.
        /// </summary>
        private string GetStyleHTML(GridView grid, string objectString)
        {
            return (grid.BackColor == System.Drawing.Color.Empty ? "" : objectString + ".BackColor = '" + GetColorString(grid.BackColor) + "'" + System.Environment.NewLine) +
            (grid.BorderColor == System.Drawing.Color.Empty ? "" : objectString + ".BorderColor = '" + GetColorString(grid.BorderColor) + "'" + System.Environment.NewLine) +

            (grid.BorderStyle == System.Web.UI.WebControls.BorderStyle.NotSet ? "" : objectString + ".BorderStyle = '" + grid.BorderStyle.ToString().ToLower() + "'" + System.Environment.NewLine) +
            (grid.BorderWidth == System.Web.UI.WebControls.Unit.Empty ? "" : objectString + ".BorderWidth = '" + grid.BorderWidth.ToString().ToLower() + "'" + System.Environment.NewLine) +

            (grid.CssClass == "" ? "" : objectString + ".CssClass = '" + grid.CssClass.ToLower() + "'" + System.Environment.NewLine) +
            GetFontHTML(grid.Font, objectString + ".Font") +
            (grid.ForeColor == System.Drawing.Color.Empty ? "" : objectString + ".ForeColor = '" + GetColorString(grid.ForeColor) + "'" + System.Environment.NewLine) +

            (grid.Height == System.Web.UI.WebControls.Unit.Empty ? "" : objectString + ".Height = '" + grid.Height.ToString().ToLower() + "'" + System.Environment.NewLine) +
            (grid.HorizontalAlign == System.Web.UI.WebControls.HorizontalAlign.NotSet ? "" : objectString + ".HorizontalAlign = '" + grid.HorizontalAlign.ToString().ToLower() + "'" + System.Environment.NewLine) +

            (grid.Width == System.Web.UI.WebControls.Unit.Empty ? "" : objectString + ".Width = '" + grid.Width.ToString().ToLower() + "'" + System.Environment.NewLine) +
            (grid.CellPadding == System.Web.UI.WebControls.Unit.Empty ? "" : objectString + ".CellPadding = " + grid.CellPadding.ToString().ToLower() + System.Environment.NewLine) +
            (grid.CellSpacing == System.Web.UI.WebControls.Unit.Empty ? "" : objectString + ".CellSpacing = " + grid.CellSpacing.ToString().ToLower() + System.Environment.NewLine) +

            (objectString + ".GridLines= '" + GetGridLinesString(grid.GridLines) + "'" + System.Environment.NewLine);
        }
        /// <summary>
        /// Item styles also send VerticalAlign and always send Wrap, but they have no cell padding,
        /// cell spacing or grid lines.
        /// </summary>
        private string GetStyleHTML(TableItemStyle style, string objectString)
        {
            return (style.BackColor == System.Drawing.Color.Empty ? "" : objectString + ".BackColor = '" + GetColorString(style.BackColor) + "'" + System.Environment.NewLine) +
                (style.BorderColor == System.Drawing.Color.Empty ? "" : objectString + ".BorderColor = '" + GetColorString(style.BorderColor) + "'" + System.Environment.NewLine) +

                (style.BorderStyle == System.Web.UI.WebControls.BorderStyle.NotSet ? "" : objectString + ".BorderStyle = '" + style.BorderStyle.ToString().ToLower() + "'" + System.Environment.NewLine) +
                (style.BorderWidth == System.Web.UI.WebControls.Unit.Empty ? "" : objectString + ".BorderWidth = '" + style.BorderWidth.ToString().ToLower() + "'" + System.Environment.NewLine) +

                (style.CssClass == "" ? "" : objectString + ".CssClass = '" + style.CssClass.ToLower() + "'" + System.Environment.NewLine) +
                GetFontHTML(style.Font, objectString + ".Font") +
                (style.ForeColor == System.Drawing.Color.Empty ? "" : objectString + ".ForeColor = '" + GetColorString(style.ForeColor) + "'" + System.Environment.NewLine) +

                (style.Height == System.Web.UI.WebControls.Unit.Empty ? "" : objectString + ".Height = '" + style.Height.ToString().ToLower() + "'" + System.Environment.NewLine) +

                (style.HorizontalAlign == System.Web.UI.WebControls.HorizontalAlign.NotSet ? "" : objectString + ".HorizontalAlign = '" + style.HorizontalAlign.ToString().ToLower() + "'" + System.Environment.NewLine) +

                (style.VerticalAlign == System.Web.UI.WebControls.VerticalAlign.NotSet ? "" : objectString + ".VerticalAlign = '" + style.VerticalAlign.ToString().ToLower() + "'" + System.Environment.NewLine) +
                (style.Width == System.Web.UI.WebControls.Unit.Empty ? "" : objectString + ".Width = '" + style.Width.ToString().ToLower() + "'" + System.Environment.NewLine) +
                (objectString + ".Wrap = " + style.Wrap.ToString().ToLower() + System.Environment.NewLine);
        }

        /// <summary>
        /// Known, named and system colors return their name, for example Gray. For any other color,
        /// Name is the ARGB value in lowercase hex. Dropping the first two characters removes alpha
        /// and leaves six digits with no leading #, so FromArgb(49,105,198), named ff3169c6, gives
        /// 3169c6.
        /// </summary>
        private string GetColorString(System.Drawing.Color color)
        {
            if (color.IsKnownColor)
            {
                return color.Name;
            }
            else if (color.IsNamedColor)
            {
                return color.Name;
            }
            else if (color.IsSystemColor)
            {
                return color.Name;
            }
            else
            {
                return color.Name.Substring(2, 6);
            }
        }


        /// <summary>
        /// Maps GridLines to the client's names: Horizontal becomes rows and Vertical becomes cols.
        /// Any other value gives an empty string.
        /// </summary>
        private string GetGridLinesString(GridLines gridLines)
        {
            if (gridLines == GridLines.Both)
            {
                return "both";
            }
            else if (gridLines == GridLines.Horizontal)
            {
                return "rows";
            }
            else if (gridLines == GridLines.None)
            {
                return "none";
            }
            else if (gridLines == GridLines.Vertical)
            {
                return "cols";
            }
            return "";
        }
        #endregion Style Creator

        #region Render

        /// <summary>
        /// Builds a static group-by area that only Render's fallback path uses. It matches the grid
        /// width and applies GroupByTableStyle to both the table and its single cell.
        /// </summary>
        private Table GetGroupByTable()
        {
            #region Tables
            Table groupByTable = new Table();
            groupByTable.Width = Width;
            groupByTable.ApplyStyle(GroupByTableStyle);

            TableRow groupByTableRow = new TableRow();
            TableCell groupByTableCell = new TableCell();
            groupByTableCell.HorizontalAlign = HorizontalAlign.Left;
            groupByTableCell.ColumnSpan = 2;
            groupByTableCell.ApplyStyle(GroupByTableStyle);
            groupByTableCell.Text = "Drag Here...";

            groupByTableRow.Cells.Add(groupByTableCell);
            groupByTable.Rows.Add(groupByTableRow);
            #endregion Tables

            return groupByTable;
        }

        /// <summary>
        /// Builds the fallback search and paging bar from fixed controls. The search row holds an
        /// icon, a text box and an All Fields list. The paging row holds a refresh icon, a list
        /// containing only PageSize, and fixed Previous and Next labels around a page box. No event
        /// handlers are attached.
        /// </summary>
        private Table GetNavigatorTable()
        {
            #region Tables
            Table navigatorTable = new Table();
            navigatorTable.Width = Width;
            navigatorTable.ApplyStyle(NavigatorStyle);

            TableRow navigatorFirstTableRow = new TableRow();
            TableCell navigatorFirstTableRow_FirstCell = new TableCell();
            navigatorFirstTableRow_FirstCell.HorizontalAlign = HorizontalAlign.Center;
            navigatorFirstTableRow_FirstCell.ColumnSpan = 2;
            navigatorFirstTableRow_FirstCell.ApplyStyle(SearchStyle);

            Image searchButton = new Image();
            searchButton.ImageUrl = IMGPath + "sp_icoSearch.gif";
            searchButton.ImageAlign = ImageAlign.AbsMiddle;
            searchButton.Style.Add("cursor", "pointer");

            TextBox searchTextBox = new TextBox();
            searchTextBox.Width = new Unit(100);

            DropDownList searchDropDown = new DropDownList();
            searchDropDown.Items.Add("All Fields");

            navigatorFirstTableRow_FirstCell.Controls.Add(searchButton);
            navigatorFirstTableRow_FirstCell.Controls.Add(searchTextBox);
            navigatorFirstTableRow_FirstCell.Controls.Add(searchDropDown);
            navigatorFirstTableRow.Cells.Add(navigatorFirstTableRow_FirstCell);

            navigatorTable.Rows.Add(navigatorFirstTableRow);

            TableRow navigatorSecondTableRow = new TableRow();

            TableCell navigatorSecondTableRow_FirstCell = new TableCell();
            navigatorSecondTableRow_FirstCell.Width = new Unit("50%");
            navigatorSecondTableRow_FirstCell.ApplyStyle(PagerStyle);
            navigatorSecondTableRow_FirstCell.HorizontalAlign = HorizontalAlign.Left;

            Image refreshButton = new Image();
            refreshButton.ImageUrl = IMGPath + "refresh.gif";
            refreshButton.ImageAlign = ImageAlign.AbsMiddle;
            refreshButton.Style.Add("cursor", "pointer");

            DropDownList rowLimitDropDown = new DropDownList();
            rowLimitDropDown.Items.Add(PageSize.ToString());

            navigatorSecondTableRow_FirstCell.Controls.Add(refreshButton);
            navigatorSecondTableRow_FirstCell.Controls.Add(rowLimitDropDown);

            navigatorSecondTableRow.Cells.Add(navigatorSecondTableRow_FirstCell);

            TableCell navigatorSecondTableRow_SecondCell = new TableCell();
            navigatorSecondTableRow_SecondCell.ApplyStyle(PagerStyle);
            navigatorSecondTableRow_SecondCell.HorizontalAlign = HorizontalAlign.Right;

            Label linkPrevious = new Label();
            linkPrevious.Text = "<< | Previous ";

            TextBox currentPageTextBox = new TextBox();
            currentPageTextBox.Width = new Unit(20);
            currentPageTextBox.Text = "2";

            Label linkNext = new Label();
            linkNext.Text = " / 1 Next | >> ";

            navigatorSecondTableRow_SecondCell.Controls.Add(linkPrevious);
            navigatorSecondTableRow_SecondCell.Controls.Add(currentPageTextBox);
            navigatorSecondTableRow_SecondCell.Controls.Add(linkNext);


            navigatorSecondTableRow.Cells.Add(navigatorSecondTableRow_SecondCell);

            navigatorTable.Rows.Add(navigatorSecondTableRow);
            #endregion Tables

            return navigatorTable;
        }

        /// <summary>
        /// Renders the grid for the client script: stylesheet links, an optional hidden edit
        /// template, then one script block with settings, styles, rows and columns. The script
        /// block is written only when a data source is found; otherwise the literal null is
        /// written. Any exception in that part is written to the page as exception: followed by its
        /// message.
        /// </summary>
        protected override void Render(HtmlTextWriter output)
        {
            try
            {
                // Writes the stylesheet links straight to the response instead of to output. If
                // that throws, for example when HttpContext.Current is null outside a request, the
                // catch renders the plain tables and the base GridView instead and returns.
                HttpContext.Current.Response.Write("<link href=\"" + CSSPath + "spIE.css\" type=\"text/css\" rel=\"stylesheet\" /><link href=\"" + CSSPath + "style.css\" type=\"text/css\" rel=\"stylesheet\" />");
            }
                catch
                {
                GetGroupByTable().RenderControl(output);
                GetNavigatorTable().RenderControl(output);
                base.Render(output);
            return;
                }


            #region EditTemplate            

            // EmptyDataTemplate is reused as the edit template. It is instantiated into a hidden,
            // absolutely positioned table whose ID is ClientID followed by _SDXGrid_EditTemplate.
            if (EmptyDataTemplate != null)
            {
                TableCell cellForTemplate = new TableCell();
                EmptyDataTemplate.InstantiateIn(cellForTemplate);

                Table tableForTemplate = new Table();
                tableForTemplate.Attributes.Add("style", "position: absolute;visibility:hidden;z-index:10000");
                tableForTemplate.ID = ClientID + "_SDXGrid_EditTemplate";

                TableRow rowForTemplate = new TableRow();
                rowForTemplate.Cells.Add(cellForTemplate);
                tableForTemplate.Rows.Add(rowForTemplate);

                tableForTemplate.RenderControl(output);
            }
            else
            {
                // This runs before the script string below is built, so the client never receives
                // AllowEditTemplate true without a template. The property itself is changed, not
                // just the emitted value.
                AllowEditTemplate = false;
            }
            #endregion EditTemplate

            // The client object is created as a script global named after ClientID, and every
            // later call goes through that name, so ClientID must be a valid JavaScript
            // identifier. RowLimit is set to 30 first and then overwritten with PageSize further
            // down. Backslashes in ResourcePath are doubled so that the single-quoted script
            // string keeps them.
            string jsControlsString =
                "<div id=\"Div_SDXGrid_" + ClientID + "\" style=\"DISPLAY: block; POSITION: relative\"></div>" + Environment.NewLine +
                "<div style=\"visibility:hidden;position:absolute;left:0px;top:0px;\" id=\"userimg\">SOLSARIA</div>" + Environment.NewLine +
                "<script language=\"javascript\" src=\"" + JSPath + "Styles.js\"></script>" + Environment.NewLine +
                "<script language=\"javascript\" src=\"" + JSPath + "Datas.js\"></script>" + Environment.NewLine +
                "<script language=\"javascript\" src=\"" + JSPath + "Fields.js\"></script>" + Environment.NewLine +
                "<script language=\"javascript\" src=\"" + JSPath + "Columns.js\"></script>" + Environment.NewLine +
                "<script language=\"javascript\" src=\"" + JSPath + "Cells.js\"></script>" + Environment.NewLine +
                "<script language=\"javascript\" src=\"" + JSPath + "RowView.js\"></script>" + Environment.NewLine +
                "<script language=\"javascript\" src=\"" + JSPath + "Row.js\"></script>" + Environment.NewLine +
                "<script language=\"javascript\" src=\"" + JSPath + "Rows.js\"></script>" + Environment.NewLine +
                "<script language=\"javascript\" src=\"" + JSPath + "Cells.js\"></script>" + Environment.NewLine +
                "<script language=\"javascript\" src=\"" + JSPath + "Events.js\"></script>" + Environment.NewLine +
                "<script language=\"javascript\" src=\"" + JSPath + "Languages.js\"></script>" + Environment.NewLine +
                "<script language=\"javascript\" src=\"" + JSPath + "GroupBy.js\"></script>" + Environment.NewLine +
                "<script language=\"javascript\" src=\"" + JSPath + "GroupByDrager.js\"></script>" + Environment.NewLine +
                "<script language=\"javascript\" src=\"" + JSPath + "GeneralFunctions.js\"></script>" + Environment.NewLine +
                "<script language=\"javascript\" src=\"" + JSPath + "Navigator.js\"></script>" + Environment.NewLine +
                "<script language=\"javascript\" src=\"" + JSPath + "Tables.js\"></script>" + Environment.NewLine +
                "<script language=\"javascript\" src=\"" + JSPath + "CustomColumns.js\"></script>" + Environment.NewLine +
                "<script language=\"javascript\" src=\"" + JSPath + "SDXGrid.js\"></script>" + Environment.NewLine +
                "<script language=\"javascript\">" + Environment.NewLine +
                ClientID + " = new SDXGrid(\"" + ClientID + "\",\"Div_SDXGrid_" + ClientID + "\",\"Div_SDXGrid_" + ClientID + "\")" + Environment.NewLine +
                ClientID + ".RowLimit = 30" + Environment.NewLine +

                ClientID + ".ResourcePath = '" + ResourcePath.Replace("\\", "\\\\") + "'" + Environment.NewLine +
                ClientID + ".AllowEditTemplate = " + AllowEditTemplate.ToString().ToLower() + Environment.NewLine +
                ClientID + ".AllowEdit = " + AllowEdit.ToString().ToLower() + Environment.NewLine +
                ClientID + ".AllowDelete = " + AllowDelete.ToString().ToLower() + Environment.NewLine +
                ClientID + ".AllowAdd = " + AllowAdd.ToString().ToLower() + Environment.NewLine +
                ClientID + ".AllowSearch = " + AllowSearch.ToString().ToLower() + Environment.NewLine +
                ClientID + ".AllowGroupBy = " + AllowGroupBy.ToString().ToLower() + Environment.NewLine +
                ClientID + ".AllowResize = " + AllowResize.ToString().ToLower() + Environment.NewLine +
                ClientID + ".AllowPaging = " + AllowPaging.ToString().ToLower() + Environment.NewLine +
                ClientID + ".AllowSorting = " + AllowSorting.ToString().ToLower() + Environment.NewLine +

                ClientID + ".RowLimit = " + PageSize.ToString() + Environment.NewLine +

                GetStyleHTML(AlternatingRowStyle, ClientID + ".Styles.AlternatingItemStyle") +
                GetStyleHTML(EditRowStyle, ClientID + ".Styles.EditItemStyle") +
                GetStyleHTML(FooterStyle, ClientID + ".Styles.FooterStyle") +
                GetStyleHTML(HeaderStyle, ClientID + ".Styles.HeaderStyle") +
                GetStyleHTML(RowStyle, ClientID + ".Styles.ItemStyle") +
                GetStyleHTML(PagerStyle, ClientID + ".Styles.PagerStyle") +
                GetStyleHTML(SelectedRowStyle, ClientID + ".Styles.SelectedItemStyle") +
                GetStyleHTML(GroupByItemStyle, ClientID + ".Styles.GroupByItemStyle") +
                GetStyleHTML(GroupByTableStyle, ClientID + ".Styles.GroupByTableStyle") +
                GetStyleHTML(GroupByTableItemStyle, ClientID + ".Styles.GroupByTableItemStyle") +
                GetStyleHTML(SelectorItemStyle, ClientID + ".Styles.SelectorItemStyle") +
                GetStyleHTML(NavigatorStyle, ClientID + ".Styles.NavigatorStyle") +
                GetStyleHTML(SearchStyle, ClientID + ".Styles.SearchStyle") +

                GetStyleHTML(this, ClientID + ".Styles.Style");

            try
            {
                // Resolves the data source to one DataTable. A DataSet supplies the table named by
                // DataMember, or else its first table. Anything that is neither a DataSet nor a
                // DataTable is cast to DataView, which throws for other types and ends in the
                // catch below.
                Object dataSource = this.GetDataSource();

                if (dataSource != null)
                {
                    DataTable dataTable;

                    if (dataSource is DataSet)
                    {
                        if (DataMember != null && DataMember != "")
                            dataTable = ((DataSet)dataSource).Tables[DataMember];
                        else
                            dataTable = ((DataSet)dataSource).Tables[0];
                    }
                    else if (dataSource is DataTable)
                    {
                        dataTable = (DataTable)dataSource;
                    }
                    else
                    {
                        dataTable = ((DataView)dataSource).Table;
                    }

                    // Rows are emitted before columns, and the client receives both before
                    // Initialize is called.
                    foreach (DataRow row in dataTable.Rows)
                    {
                        jsControlsString += GetRowHTML(dataTable, row) + Environment.NewLine;
                    }

                    // Column script is requested for every field in Columns; fields that are not
                    // bound contribute nothing.
                    for (int i = 0; i < Columns.Count; i++)
                    {
                        DataControlField dataGridColumn = Columns[i];
                        jsControlsString += GetColumnHTML(dataTable, dataGridColumn, "SmlTblTitle3", i);
                    }

                    // The DataSet name and namespace are empty when the table has no DataSet.
                    // Datas.AcceptChanges follows the loaded rows, and Initialize comes last.
                    jsControlsString +=
                        ClientID + ".DataSetName = '" + (dataTable.DataSet == null ? "" : dataTable.DataSet.DataSetName) + "'" + Environment.NewLine +
                        ClientID + ".DataSetTableName = '" + dataTable.TableName + "'" + Environment.NewLine +
                        ClientID + ".DataSetNamespace = '" + (dataTable.DataSet == null ? "" : dataTable.DataSet.Namespace) + "'" + Environment.NewLine +

                        ClientID + ".Datas.AcceptChanges()" + Environment.NewLine +
                        ClientID + ".Initialize()" + Environment.NewLine +
                        "</script>";

                    output.Write(jsControlsString);
                }
                else
                {
                    // With no data, neither the container div nor the script block is written.
                    output.Write("null");
                }
            }
            catch (Exception e)
            {
                output.Write("exception:" + e.Message);
            }
        }

        #endregion Render
        #endregion Function Members
    }
}
