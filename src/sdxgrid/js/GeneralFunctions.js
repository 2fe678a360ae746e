// SDXGrid: small helpers that the other scripts share.
function SDXCreate(tagName, parent, text)
{
    var element = document.createElement(tagName);
    if (text != null) element.appendChild(document.createTextNode(text));
    if (parent) parent.appendChild(element);
    return element;
}

function SDXCreateLink(parent, text, handler)
{
    var link = SDXCreate("a", parent, text);
    link.href = "#";
    SDXAddEvent(link, "click", function (event) { event.preventDefault(); handler(); });
    return link;
}

function SDXCreateImage(grid, parent, fileName, handler)
{
    var image = SDXCreate("img", parent);
    image.src = grid.ResourcePath + "images/" + fileName;
    image.align = "absmiddle";
    image.style.cursor = "pointer";
    SDXAddEvent(image, "click", handler);
    return image;
}

function SDXFormatDate(date)
{
    var month = date.getMonth() + 1, day = date.getDate();
    return date.getFullYear() + "-" + (month < 10 ? "0" : "") + month + "-" + (day < 10 ? "0" : "") + day;
}
