/// <summary>
/// The in-game screen, which adds nothing to its base's Show, Hide and instance.
/// </summary>
public class UI_GameUI : Cyvotor_ComponentSingletonObject<UI_GameUI>
{
}
