// SDXGrid: the words the grid shows, by language.
var SDXLanguages = {
    English: {
        DragHere: "Drag Here...", AllFields: "All Fields",
        First: "<<", Previous: "Previous", Next: "Next", Last: ">>",
        New: "New", Delete: "Delete", OK: "OK", Cancel: "Cancel",
        NotNumber: "is not a whole number", NotDate: "is not a date (yyyy-mm-dd)",
        Empty: "may not be empty", NotUnique: "is already held by another row",
        NotSaved: "The changes were not saved; they are sent again with the next change."
    }
};
var sdxLanguage = SDXLanguages.English;
