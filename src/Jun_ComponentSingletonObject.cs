/// <summary>
/// Adds nothing: subclasses inherit Show, Hide and a per-type static instance.
/// </summary>
public class Jun_ComponentSingletonObject<T> : Cyvotor_ComponentSingletonObject<T> where T : Jun_ComponentSingletonObject<T>
{
}
