using UnityEngine;
using UnityEngine.Purchasing;

public class BuyManager : MonoBehaviour
{
    void Awake() {
        // Paired with the removal in OnDestroy so no stale handler remains.
        Messenger<string>.AddListener("buy", Buy);
    }
    void OnDestroy() {
        Messenger<string>.RemoveListener("buy", Buy);
    }
    void Buy(string nameBuy)
    {
        
    }

    void Start()
    {
        GameBillingManager.init();
    }
}
