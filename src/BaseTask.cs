/// <summary>
/// Abstract task that maps one argument to one result through Execute.
/// </summary>
public abstract class BaseTask<TArg, TResult>
{
    public abstract TResult Execute(TArg obj);
}
