// Stand-in for Unity's event system: the selected object and the navigation switch, and the
// pointer-down and pointer-up handlers that the host's click, press and release call. Not Unity itself.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }
        public bool sendNavigationEvents = true;
        public GameObject currentSelectedGameObject { get; private set; }

        void OnEnable() { current = this; }

        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
