// Namespaces that the game names only in a using: the smallest type each, so that they exist.
namespace UnityEngine.SceneManagement { public static class SceneManager { } }
namespace UnityEngine.Advertisements { public static class Advertisement { } }
namespace UnityEngine.Purchasing.Security { public class CrossPlatformValidator { } }
namespace DG.Tweening { public static class DOTween { } }
