/*
 * Lists the game's difficulty levels, with Custom beside three fixed ones.
 */
namespace MemoryClassic
{
    public enum Difficulty
    {
        Easy,
        Normal,
        Hard,
        Custom
    }
}
