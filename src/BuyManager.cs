/*
 * Credits in-app purchases. Buy listens for the "buy" message between Awake and OnDestroy and maps
 * a product id to a coin or ticket amount. It then asks GameBillingManager.purchase to complete
 * the sale, and on success adds the amount to the stored totals and the menu's counters.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using CodeStage.AntiCheat.ObscuredTypes;

public class BuyManager : MonoBehaviour
{
    void Awake() {
        Messenger<string>.AddListener("buy", Buy);
    }
    void OnDestroy() {
        Messenger<string>.RemoveListener("buy", Buy);
    }
    void Buy(string nameBuy)
    {
        int many = 0;
        int tickets = 0;
        switch (nameBuy)
        {
            case GameBillingManager.SKU_1500k: many = 1500000; break;
            case GameBillingManager.SKU_500k1: case GameBillingManager.SKU_500k2: many = 500000; break;
            case GameBillingManager.SKU_150k1: case GameBillingManager.SKU_150k2: case GameBillingManager.SKU_150k3: many = 150000; break;
            case GameBillingManager.SKU_75k1: case GameBillingManager.SKU_75k2: case GameBillingManager.SKU_75k3: many = 75000; break;
            case GameBillingManager.SKU_25k1: case GameBillingManager.SKU_25k2: case GameBillingManager.SKU_25k3:
            case GameBillingManager.SKU_25k4: case GameBillingManager.SKU_25k5: many = 25000; break;
            case GameBillingManager.SKU_TICKETS1: case GameBillingManager.SKU_TICKETS2: case GameBillingManager.SKU_TICKETS3:
            case GameBillingManager.SKU_TICKETS4: case GameBillingManager.SKU_TICKETS5: tickets = 3; break;
            // Unknown product ids return here, before any purchase is attempted.
            default: return;
        }
        // Nothing is credited when purchase returns false.
        if (!GameBillingManager.purchase(nameBuy))
            return;
        // Only one of many and tickets is nonzero: a 75k pack adds 75000 to Many and 0 to ticket.
        ObscuredPrefs.SetInt("Many", ObscuredPrefs.GetInt("Many") + many);
        ObscuredPrefs.SetInt("ticket", ObscuredPrefs.GetInt("ticket") + tickets);
        ObscuredPrefs.Save();
        menuGUI.instance.many = ObscuredPrefs.GetInt("Many");
        menuGUI.instance.ticket = ObscuredPrefs.GetInt("ticket");
    }

    void Start()
    {
        GameBillingManager.init();
    }
}
