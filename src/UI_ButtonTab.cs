/// <summary>
/// A clickable tab that names its screen type and the screen it shows.
/// </summary>
public class UI_ButtonTab : GUI_Button
{

    public enum UIType
    {
        Hunt,
        Store
    }

    public UIType type;
    public Cyvotor_ComponentObject ui;
}
