/*
 * Declares two report shapes: excp holds message, inner-message and stack-trace strings, and
 * excrep nests an excp beside a message, code and stack trace.
 */
namespace jalrofen.analytics
{
public class excp
{
    public string msg { set { } }
    public string inr { set { } }
    public string stk { set { } }
    private string message;
    private string innerMessage;
    private string stackTrace;
}

public class excrep
{
    public string mssg { set { } }
    public string code { set { } }
    public excp exce { set { } }
    public string stk { set { } }
    private string message;
    private string errorCode;
    private excp exception;
    private string stackTrace;
}
}
