// Stand-in for the host program's SI.ControllerMode and Singleton libraries: the equipment the
// user selected and how it is connected.
using System.Collections.Generic;
using SI.ControllerMode;

namespace SI.ControllerMode
{
    public enum EquipmentConnectionMode
    {
        // 0 is no LCT connection.
        Lct250K = 1,
        Lct12M,
        Lct625K,
        NetLct,
    }
}

namespace SI.ControllerMode.Equipment
{
    public class SelectedEquipmentManager
    {
        public EquipmentConnectionMode SelectedEquipmentConnectionMode { get; set; }
        public List<object> SelectedEquipmentList { get; } = new List<object>();
    }
}

namespace Singleton
{
    public static class NormalSingleton<T> where T : new()
    {
        public static T Instance { get; } = new T();
    }
}
