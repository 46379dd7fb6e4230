namespace frame.view.editor.view
{
    static class ErrorMsg
    {
    }
}
