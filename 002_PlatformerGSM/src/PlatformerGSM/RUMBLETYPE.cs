/*
 * Five rumble kinds with implicit values 0 through 4, HEAVY first.
 */
namespace PlatformerGSM
{
    public enum RUMBLETYPE
    {
       HEAVY ,
       LIGHT,
       END_WORLD,
       FOUND_BOMB,
       STOP,
    }
}
