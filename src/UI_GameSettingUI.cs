/// <summary>
/// A settings screen that has only Show, Hide and a per-type instance.
/// </summary>
public class UI_GameSettingUI : Cyvotor_ComponentSingletonObject<UI_GameSettingUI>
{
}
