/// <summary>
/// One of the holders Ui_GameInit.Start creates at launch; it holds nothing.
/// </summary>
class MO
{
}
