/*
 * Lets init-only setters and records build on runtimes whose library lacks this type.
 */
namespace System.Runtime.CompilerServices;

public class IsExternalInit
{
}
