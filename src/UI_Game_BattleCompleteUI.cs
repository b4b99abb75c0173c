/// <summary>
/// A battle-result screen with only its base's Show, Hide and instance.
/// </summary>
public class UI_Game_BattleCompleteUI : Cyvotor_ComponentSingletonObject<UI_Game_BattleCompleteUI>
{
}
