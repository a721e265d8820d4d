/// <summary>
/// Something the player can click; MouseOnObject hands the click on.
/// </summary>
public interface IInteractive
{
    void actionOnClick();
}
