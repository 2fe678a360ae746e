// SDXGrid: the styles that the server sends, and the one piece of code that puts a style on an element.
function SDXFont()
{
    this.Bold = false;
    this.Italic = false;
    this.Names = "";
    this.Overline = false;
    this.Size = "";
    this.Strikeout = false;
    this.Underline = false;
}

function SDXStyle()
{
    this.BackColor = "";
    this.BorderColor = "";
    this.BorderStyle = "";
    this.BorderWidth = "";
    this.CssClass = "";
    this.Font = new SDXFont();
    this.ForeColor = "";
    this.Height = "";
    this.HorizontalAlign = "";
    this.VerticalAlign = "";
    this.Width = "";
    this.Wrap = true;
    this.CellPadding = -1;
    this.CellSpacing = -1;
    this.GridLines = "";
}

// A colour comes as a name or as six hex digits without '#'.
function SDXColor(color)
{
    return /^[0-9a-f]{6}$/i.test(color) ? "#" + color : color;
}

SDXStyle.prototype.Apply = function (element)
{
    var style = element.style, font = this.Font, decoration = [];
    if (this.BackColor) style.backgroundColor = SDXColor(this.BackColor);
    if (this.BorderColor) style.borderColor = SDXColor(this.BorderColor);
    if (this.BorderStyle) style.borderStyle = this.BorderStyle;
    if (this.BorderWidth) style.borderWidth = this.BorderWidth;
    if (this.CssClass) element.className = this.CssClass;
    if (this.ForeColor) style.color = SDXColor(this.ForeColor);
    if (this.Height) style.height = this.Height;
    if (this.HorizontalAlign) style.textAlign = this.HorizontalAlign;
    if (this.VerticalAlign) style.verticalAlign = this.VerticalAlign;
    if (this.Width) style.width = this.Width;
    if (!this.Wrap) style.whiteSpace = "nowrap";
    if (font.Bold) style.fontWeight = "bold";
    if (font.Italic) style.fontStyle = "italic";
    if (font.Names) style.fontFamily = font.Names;
    if (font.Size) style.fontSize = font.Size + "pt";
    if (font.Underline) decoration.push("underline");
    if (font.Overline) decoration.push("overline");
    if (font.Strikeout) decoration.push("line-through");
    if (decoration.length > 0) style.textDecoration = decoration.join(" ");
    if (element.tagName == "TABLE")
    {
        if (this.CellPadding >= 0) element.setAttribute("cellpadding", this.CellPadding);
        if (this.CellSpacing >= 0) element.setAttribute("cellspacing", this.CellSpacing);
        if (this.GridLines && this.GridLines != "none") element.setAttribute("border", "1");
        if (this.GridLines) element.setAttribute("rules", this.GridLines == "both" ? "all" : this.GridLines);
    }
};

function SDXStyles()
{
    var names = ["AlternatingItemStyle", "EditItemStyle", "FooterStyle", "HeaderStyle", "ItemStyle", "PagerStyle", "SelectedItemStyle",
        "GroupByItemStyle", "GroupByTableStyle", "GroupByTableItemStyle", "SelectorItemStyle", "NavigatorStyle", "SearchStyle", "Style"];
    for (var i = 0; i < names.length; i++)
        this[names[i]] = new SDXStyle();
}
