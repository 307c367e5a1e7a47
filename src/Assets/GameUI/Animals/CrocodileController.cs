namespace GameUI
{
    // the crocodile has the lion's parts: body, eyes and mouth
    internal class CrocodileController : LionController
    {
    }
}
