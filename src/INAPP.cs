/*
 * Sells 40 in-app products through Unity IAP and applies each purchase to the player's saved
 * progress. Update checks network reachability every frame. The first time a connection is seen,
 * it either starts UnityPurchasing.Initialize or, if the static store controller already exists
 * from an earlier instance, sends prices right away. OnInitialized stores the controller and
 * extensions, then calls GettingPrices. Each public Buy method passes one fixed product ID to
 * BuyProductID when online, or asks the current scene object to show its connection check when
 * offline. The store replies asynchronously through ProcessPurchase, which matches the ID and
 * either adds cash or gold, or writes unlock flags to PlayerPrefs. MMLinker or MGLinker picks
 * which scene object receives prices, prompts and car refreshes, and the inMenu flag they set
 * controls that routing.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Unity IAP calls back into this object through the IStoreListener members at the end. After
/// Initialize it calls OnInitialized or OnInitializeFailed. For each delivered purchase it calls
/// ProcessPurchase, and for a failed attempt it calls OnPurchaseFailed.
/// </summary>
public class INAPP : MonoBehaviour, IStoreListener
{
    //Hook into Unity UGS ! (make sure unityIAP added as module in packages)
    private static IStoreController m_StoreController;
    /// <summary>
    /// Both store references are static, so they outlive this component and a scene load. A new
    /// instance in a later scene therefore sees the store as ready through IsInitialized and never
    /// calls Initialize a second time.
    /// </summary>
    private static IExtensionProvider m_StoreExtensionProvider;
    /// <summary>
    /// Menu-scene object found by MMLinker. Besides receiving prices and offline prompts,
    /// ProcessPurchase reads and writes its Totalcash, TotalGold and CarStatus directly, whatever
    /// inMenu is set to.
    /// </summary>
    private MainMenu mmobj;
    /// <summary>
    /// Game-scene object found by MGLinker. It receives only the offline prompt and price slots 12
    /// to 17 from GettingPrices.
    /// </summary>
    private MyGameManager mgobj;
    /// <summary>
    /// inMenu chooses mmobj when true and mgobj when false, and it starts false, so until MMLinker
    /// runs every inMenu-based branch goes to mgobj. isInternet is rewritten every frame in Update
    /// and is the only connectivity check the Buy methods and GettingPrices make.
    /// </summary>
    private bool inMenu,isInternet;

    //Enter Your store specific ID's here
    public static string kProductIDConsumable = "consumable";
    public static string kProductIDNonConsumable = "nonconsumable";
    public static string kProductIDSubscription = "subscription";


    /// <summary>
    /// Each ID here is the general product ID passed to AddProduct, looked up by BuyProductID and
    /// compared ordinally in ProcessPurchase. GettingPrices repeats the same strings as literals,
    /// so renaming one means changing it there too. For the k_ IDs, the cash granted is the number
    /// times 1000, so k_150 gives 150000. The Gk_ IDs grant gold equal to their number, except
    /// Gk_500, whose branch adds 600.
    /// </summary>
    public static string k_50="com.dranelio.car.drivingschool.k_50";
    public static string k_150="com.dranelio.car.drivingschool.k_150";
    public static string k_200="com.dranelio.car.drivingschool.k_200";
    public static string k_300="com.dranelio.car.drivingschool.k_300";
    public static string k_400="com.dranelio.car.drivingschool.k_400";
    public static string k_1000="com.dranelio.car.drivingschool.k_1000";
    public static string Gk_200="com.dranelio.car.drivingschool.gk_200";
    public static string Gk_500="com.dranelio.car.drivingschool.gk_500";
    public static string Gk_1000="com.dranelio.car.drivingschool.gk_1000";
    public static string Gk_1500="com.dranelio.car.drivingschool.gk_1500";
    public static string Gk_2300="com.dranelio.car.drivingschool.gk_2300";
    public static string allvehicles="com.dranelio.car.drivingschool.allvehicles";
    public static string pack1="com.dranelio.car.drivingschool.pack1";
    public static string pack2="com.dranelio.car.drivingschool.pack2";
    public static string pack3="com.dranelio.car.drivingschool.pack3";
    public static string VIP="com.dranelio.car.drivingschool.vip";
    public static string VIP2="com.dranelio.car.drivingschool.vip2";
    public static string removeads="com.dranelio.car.drivingschool.removeads";
    public static string x2cash="com.dranelio.car.drivingschool.x2cash";
    public static string x2gold="com.dranelio.car.drivingschool.x2gold";
    public static string nomistake="com.dranelio.car.drivingschool.nomistake";
    /// <summary>
    /// Product carN maps to PlayerPrefs key "CarN", to mmobj.CarStatus[N] and to price slot N + 22
    /// in GettingPrices. For example, car7 uses "Car7", CarStatus[7] and slot 29.
    /// </summary>
    public static string car0="com.fenvero.car.drivingschool.car0";
    public static string car1="com.fenvero.car.drivingschool.car1";
    public static string car2="com.fenvero.car.drivingschool.car2";
    public static string car3="com.fenvero.car.drivingschool.car3";
    public static string car4="com.fenvero.car.drivingschool.car4";
    public static string car5="com.fenvero.car.drivingschool.car5";
    public static string car6="com.fenvero.car.drivingschool.car6";
    public static string car7="com.fenvero.car.drivingschool.car7";
    public static string car8="com.fenvero.car.drivingschool.car8";
    public static string car9="com.fenvero.car.drivingschool.car9";
    public static string car10="com.fenvero.car.drivingschool.car10";
    public static string car11="com.fenvero.car.drivingschool.car11";
    public static string car12="com.fenvero.car.drivingschool.car12";
    public static string car13="com.fenvero.car.drivingschool.car13";
    public static string car14="com.fenvero.car.drivingschool.car14";
    public static string car15="com.fenvero.car.drivingschool.car15";
    public static string car16="com.fenvero.car.drivingschool.car16";
    public static string car17="com.fenvero.car.drivingschool.car17";
    public static string car18="com.fenvero.car.drivingschool.car18";


    [SerializeField]
    private static System.Action<bool> gx;
    /// <summary>
    /// Limits the Update check to one call per instance. It is cleared after the first frame that
    /// has a network and is never set back to true here, so losing and regaining the network later
    /// does not repeat initialization or the price push.
    /// </summary>
    private bool once=true;

    /// <summary>
    /// Links the menu scene. It must run before GettingPrices, an offline Buy call or a purchase
    /// callback needs mmobj, because those paths read the field without looking it up again.
    /// </summary>
    public void MMLinker()
    {
        // FindObjectOfType returns the first active MainMenu it finds, or null if there is none.
        // The result is kept until MMLinker is called again.
        mmobj = (MainMenu)FindObjectOfType(typeof(MainMenu));
        inMenu = true;
    }
    /// <summary>
    /// Game-scene counterpart of MMLinker. With inMenu false, car and pack purchases write only
    /// PlayerPrefs keys and leave mmobj.CarStatus alone. The cash and gold branches still go
    /// through mmobj.
    /// </summary>
    public void MGLinker()
    {
        mgobj = (MyGameManager)FindObjectOfType(typeof(MyGameManager));
        inMenu = false;
    }
    /// <summary>
    /// Initialization starts here only if the store is still null and isInternet is already true.
    /// isInternet is written only in Update, so the first online frame there, through
    /// ChecKintializeAgain, is what usually starts it.
    /// </summary>
    void Start()
    {
        //If we havent yet Initialized UGS then do so
        if (m_StoreController == null&&isInternet)
        {
            InitializePurchasing();
        }
    }
    /// <summary>
    /// Called at most once per instance, from Update on the first frame with a network. It tests
    /// only the controller, but InitializePurchasing repeats the full two-reference check before
    /// building anything.
    /// </summary>
    void ChecKintializeAgain()
    {
        if(m_StoreController==null)
        {
            InitializePurchasing();
        }
        else
        {
            // The store stays initialized across scenes, so a later scene's labels get its prices here.
            GettingPrices();
        }
    }
    void Update()
    {
        // NotReachable means neither a carrier nor a local network is available. Any other value
        // counts as online, even if the store itself cannot be reached, so a purchase can still
        // fail later for network reasons.
        if(Application.internetReachability==NetworkReachability.NotReachable)
        {
            isInternet=false;
        }
        else
        {
            isInternet=true;
        }
        // The one-time call fires only on a frame with a network, so a game started offline defers
        // both initialization and the price push until a network appears.
        if(isInternet==true)
        {
            if(once==true)
            {
                ChecKintializeAgain();
                // Cleared as soon as ChecKintializeAgain returns, while initialization itself
                // completes later in OnInitialized or OnInitializeFailed.
                once=false;
            }
        }
    }
    /// <summary>
    /// Registers 11 consumables and 29 non-consumables, 40 in all, using the static IDs. Their
    /// order matches the 40 price slots in GettingPrices. A new product needs an entry here, a Buy
    /// method, a ProcessPurchase branch and, for a shown price, a GettingPrices line.
    /// </summary>
    public void InitializePurchasing()
    {
        //If we have already connected to Purchasing ignore
        if (IsInitialized())
        {
            return;
        }

        //Create a builder, First pass in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add a product to sell / restore by way of its identifier, associating the general identifier
        builder.AddProduct(k_50, ProductType.Consumable);
        builder.AddProduct(k_150, ProductType.Consumable);
        builder.AddProduct(k_200, ProductType.Consumable);
        builder.AddProduct(k_300, ProductType.Consumable);
        builder.AddProduct(k_400, ProductType.Consumable);
        builder.AddProduct(k_1000, ProductType.Consumable);
        // Gold packs are consumable like the cash packs, so every delivery adds to the balance
        // again in ProcessPurchase.
        builder.AddProduct(Gk_200, ProductType.Consumable);
        builder.AddProduct(Gk_500, ProductType.Consumable);
        builder.AddProduct(Gk_1000, ProductType.Consumable);
        builder.AddProduct(Gk_1500, ProductType.Consumable);
        builder.AddProduct(Gk_2300, ProductType.Consumable);


        // Non-consumables are owned once per store account. Their ProcessPurchase branches only
        // write 1 to flags, so a restore or a repeated delivery leaves the saved state unchanged.
        builder.AddProduct(allvehicles, ProductType.NonConsumable);
        builder.AddProduct(pack1, ProductType.NonConsumable);
        builder.AddProduct(pack2, ProductType.NonConsumable);;
        builder.AddProduct(pack3, ProductType.NonConsumable);;
        builder.AddProduct(VIP, ProductType.NonConsumable);
        builder.AddProduct(VIP2, ProductType.NonConsumable);
        builder.AddProduct(removeads, ProductType.NonConsumable);
        builder.AddProduct(x2cash, ProductType.NonConsumable);;
        builder.AddProduct(x2gold, ProductType.NonConsumable);;
        builder.AddProduct(nomistake, ProductType.NonConsumable);;
        // Individual cars 0 to 18, nineteen products, matching the Car0 to Car18 keys the
        // allvehicles branch sets in its loop.
        builder.AddProduct(car0, ProductType.NonConsumable);
        builder.AddProduct(car1, ProductType.NonConsumable);
        builder.AddProduct(car2, ProductType.NonConsumable);
        builder.AddProduct(car3, ProductType.NonConsumable);
        builder.AddProduct(car4, ProductType.NonConsumable);
        builder.AddProduct(car5, ProductType.NonConsumable);
        builder.AddProduct(car6, ProductType.NonConsumable);
        builder.AddProduct(car7, ProductType.NonConsumable);
        builder.AddProduct(car8, ProductType.NonConsumable);
        builder.AddProduct(car9, ProductType.NonConsumable);
        builder.AddProduct(car10, ProductType.NonConsumable);
        builder.AddProduct(car11, ProductType.NonConsumable);
        builder.AddProduct(car12, ProductType.NonConsumable);
        builder.AddProduct(car13, ProductType.NonConsumable);
        builder.AddProduct(car14, ProductType.NonConsumable);
        builder.AddProduct(car15, ProductType.NonConsumable);
        builder.AddProduct(car16, ProductType.NonConsumable);
        builder.AddProduct(car17, ProductType.NonConsumable);
        builder.AddProduct(car18, ProductType.NonConsumable);

        //Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        //and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// OnInitialized assigns both references together, so they are null or set as a pair.
    /// InitializePurchasing and BuyProductID use this to refuse work before the store is ready.
    /// </summary>
    private bool IsInitialized()
    {
        //Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }
    /// <summary>
    /// Every Buy method follows this pattern. isInternet from the last Update frame decides between
    /// starting the purchase and showing the offline prompt, and inMenu sends the prompt to mmobj
    /// or mgobj, so the matching linker must already have found its object. Being online does not
    /// mean the store is initialized; BuyProductID checks that separately. Receiving k_50 adds
    /// 50000 cash.
    /// </summary>
    public void BUYk_50()
    {
        if(isInternet==true)
        {
            BuyProductID(k_50);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// On delivery, ProcessPurchase adds 150000 to mmobj.Totalcash and saves it.
    /// </summary>
    public void BUYk_150()
    {
        if(isInternet==true)
        {
            BuyProductID(k_150);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// On delivery, adds 200000 cash.
    /// </summary>
    public void BUYk_200()
    {
        if(isInternet==true)
        {
            BuyProductID(k_200);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// On delivery, adds 300000 cash.
    /// </summary>
    public void BUYk_300()
    {
        if(isInternet==true)
        {
            BuyProductID(k_300);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// On delivery, adds 400000 cash.
    /// </summary>
    public void BUYk_400()
    {
        if(isInternet==true)
        {
            BuyProductID(k_400);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// On delivery, adds 1000000 cash, the largest cash grant.
    /// </summary>
    public void BUYk_1000()
    {
        if(isInternet==true)
        {
            BuyProductID(k_1000);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// On delivery, adds 200 to mmobj.TotalGold and saves it under the TotalGold key.
    /// </summary>
    public void BUYGk_200()
    {
        if(isInternet==true)
        {
            BuyProductID(Gk_200);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// ProcessPurchase adds 600 gold for this ID.
    /// </summary>
    public void BUYGk_500()
    {
        if(isInternet==true)
        {
            BuyProductID(Gk_500);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// On delivery, adds 1000 gold.
    /// </summary>
    public void BUYGk_1000()
    {
        if(isInternet==true)
        {
            BuyProductID(Gk_1000);
        }
        else
        {
           if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            } 
        }
    }
    /// <summary>
    /// On delivery, adds 1500 gold.
    /// </summary>
    public void BUYGk_1500()
    {
        if(isInternet==true)
        {
            BuyProductID(Gk_1500);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// On delivery, adds 2300 gold.
    /// </summary>
    public void BUYGk_2300()
    {
        if(isInternet==true)
        {
            BuyProductID(Gk_2300);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// In the menu, the unlock is handed to mmobj.vehiclesPurchased. In the game scene,
    /// ProcessPurchase sets CarsOpen and Car0 to Car18 itself.
    /// </summary>
    public void BuyNONConsumableallvehicles()
    {
        if(isInternet==true)
        {
            BuyProductID(allvehicles);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// Unlocks cars 1 to 5 and, in the menu, passes 5 to giveCarValue.
    /// </summary>
    public void BuyNOnConsumablePAck1()
    {
        if(isInternet==true)
        {
            BuyProductID(pack1);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// Unlocks cars 6, 7, 8, 9 and 11; car 10 is not part of this pack.
    /// </summary>
    public void BuyNOnConsumablePAck2()
    {
        if(isInternet==true)
        {
            BuyProductID(pack2);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// Unlocks cars 7 to 11, sharing 7, 8, 9 and 11 with pack2.
    /// </summary>
    public void BuyNOnConsumablePAck3()
    {
        if(isInternet==true)
        {
            BuyProductID(pack3);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// Unlocks cars 5, 11, 12, 13 and 14.
    /// </summary>
    public void BuyNOnConsumablePAckVIP()
    {
        if(isInternet==true)
        {
            BuyProductID(VIP);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    
    /// <summary>
    /// Unlocks cars 5, 14, 15, 16 and 17.
    /// </summary>
    public void BuyNOnConsumablePAckVIP2()
    {
        if(isInternet==true)
        {
            BuyProductID(VIP2);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// Delivery only sets the RemoveAds PlayerPrefs flag; no scene object is notified.
    /// </summary>
    public void BuyNONConsumablenoads()
    {
        if(isInternet==true)
        {
            BuyProductID(removeads);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    
    /// <summary>
    /// Delivery only sets the x2cash flag; the cash grants in ProcessPurchase do not read it.
    /// </summary>
    public void BuyNONConsumablex2cash()
    {
        if(isInternet==true)
        {
            BuyProductID(x2cash);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// Delivery only sets the x2gold flag; the gold grants in ProcessPurchase do not read it.
    /// </summary>
    public void BuyNONConsumablex2gold()
    {
        if(isInternet==true)
        {
            BuyProductID(x2gold);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// Delivery only sets the nomistake flag.
    /// </summary>
    public void BuyNONConsumablenomistake()
    {
        if(isInternet==true)
        {
            BuyProductID(nomistake);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// Each BuyCARn buys carN. Delivery always sets PlayerPrefs "CarN"; in the menu it also sets
    /// CarStatus[N] and then calls giveCarValue(N) and CarDecisionFunc. car0's price goes to slot
    /// 22.
    /// </summary>
    public void BuyCAR0()
    {
        if(isInternet==true)
        {
            BuyProductID(car0);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// car1, price slot 23.
    /// </summary>
    public void BuyCAR1()
    {
        if(isInternet==true)
        {
            BuyProductID(car1);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// car2, price slot 24.
    /// </summary>
    public void BuyCAR2()
    {
        if(isInternet==true)
        {
            BuyProductID(car2);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// car3, price slot 25.
    /// </summary>
    public void BuyCAR3()
    {
        if(isInternet==true)
        {
            BuyProductID(car3);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// car4, price slot 26.
    /// </summary>
    public void BuyCAR4()
    {
        if(isInternet==true)
        {
            BuyProductID(car4);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// car5, price slot 27.
    /// </summary>
    public void BuyCAR5()
    {
        if(isInternet==true)
        {
            BuyProductID(car5);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// car6, price slot 28.
    /// </summary>
    public void BuyCAR6()
    {
        if(isInternet==true)
        {
            BuyProductID(car6);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// car7, price slot 29.
    /// </summary>
    public void BuyCAR7()
    {
        if(isInternet==true)
        {
            BuyProductID(car7);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// car8, price slot 30.
    /// </summary>
    public void BuyCAR8()
    {
        if(isInternet==true)
        {
            BuyProductID(car8);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// car9, price slot 31.
    /// </summary>
    public void BuyCAR9()
    {
        if(isInternet==true)
        {
            BuyProductID(car9);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// car10, price slot 32.
    /// </summary>
    public void BuyCAR10()
    {
        if(isInternet==true)
        {
            BuyProductID(car10);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// car11, price slot 33.
    /// </summary>
    public void BuyCAR11()
    {
        if(isInternet==true)
        {
            BuyProductID(car11);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// car12, price slot 34.
    /// </summary>
    public void BuyCAR12()
    {
        if(isInternet==true)
        {
            BuyProductID(car12);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// car13, price slot 35.
    /// </summary>
    public void BuyCAR13()
    {
        if(isInternet==true)
        {
            BuyProductID(car13);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// car14, price slot 36.
    /// </summary>
    public void BuyCAR14()
    {
        if(isInternet==true)
        {
            BuyProductID(car14);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// car15, price slot 37.
    /// </summary>
    public void BuyCAR15()
    {
        if(isInternet==true)
        {
            BuyProductID(car15);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// car16, price slot 38.
    /// </summary>
    public void BuyCAR16()
    {
        if(isInternet==true)
        {
            BuyProductID(car16);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// car17, price slot 39.
    /// </summary>
    public void BuyCAR17()
    {
        if(isInternet==true)
        {
            BuyProductID(car17);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    /// <summary>
    /// car18, price slot 40, the last slot and the highest car index.
    /// </summary>
    public void BuyCAR18()
    {
        if(isInternet==true)
        {
            BuyProductID(car18);
        }
        else
        {
            if(inMenu==true)
            {
                mmobj.checkInternetFunc();
            }
            else
            {
                mgobj.checkInternetFunc();
            }
        }
    }
    

    /// <summary>
    /// Looks up the product by general ID with WithID, whereas GettingPrices uses
    /// WithStoreSpecificID. Each failure case only logs: an uninitialized store, an unknown ID, or
    /// a product the store marks unavailable. None of them reaches the player, and since
    /// InitiatePurchase is not called, no purchase callback follows.
    /// </summary>
    void BuyProductID(string productId)
    {
        //If Purchasing has been initialized ...
        if (IsInitialized())
        {
            //... look up the Product reference with the general product identifier and the Purchasing system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            //If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                // Nothing is granted at this point. The grant happens only when ProcessPurchase
                // receives this ID; a failed or cancelled attempt arrives in OnPurchaseFailed.
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                //... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                //... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        //Otherwise ...
        else
        {
            // Reached while initialization is still pending or after it failed, since both leave
            // the static references null.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP.
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting for initialization or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            // Restoring needs the extension provider, which IsInitialized also checks, so this
            // return keeps GetExtension from being called on a null reference.
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    // --- IStoreListener

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
       
        // Prices are sent as soon as the store is ready. MMLinker or MGLinker must therefore
        // already have run when initialization completes; otherwise inMenu's default of false
        // sends the six game-scene prices to mgobj.
        GettingPrices();
    }
    /// <summary>
    /// Writes each product's localized price string into numbered slots on the scene object. Slots
    /// 1 to 6 are the cash packs, 7 to 11 the gold packs, 12 to 14 pack1 to pack3, 15 allvehicles,
    /// 16 and 17 VIP and VIP2, 18 to 21 removeads, x2cash, x2gold and nomistake, and 22 to 40 car0
    /// to car18. It does nothing offline or before the controller exists.
    /// </summary>
    public void GettingPrices()
    {
        if (inMenu == true)
        {
            if (isInternet == true)
            {
                if (m_StoreController != null)
                {
                      // These lookups use store-specific IDs. AddProduct was given no separate
                      // store IDs, so each literal equals the general ID in the matching static
                      // field. A literal that matches no product returns null, and reading
                      // .metadata from it throws, which leaves every later slot unset.
                      mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.dranelio.car.drivingschool.k_50").metadata.localizedPriceString,1);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.dranelio.car.drivingschool.k_150").metadata.localizedPriceString,2);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.dranelio.car.drivingschool.k_200").metadata.localizedPriceString,3);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.dranelio.car.drivingschool.k_300").metadata.localizedPriceString,4);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.dranelio.car.drivingschool.k_400").metadata.localizedPriceString,5);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.dranelio.car.drivingschool.k_1000").metadata.localizedPriceString,6);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.dranelio.car.drivingschool.gk_200").metadata.localizedPriceString,7);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.dranelio.car.drivingschool.gk_500").metadata.localizedPriceString,8);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.dranelio.car.drivingschool.gk_1000").metadata.localizedPriceString,9);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.dranelio.car.drivingschool.gk_1500").metadata.localizedPriceString,10);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.dranelio.car.drivingschool.gk_2300").metadata.localizedPriceString,11);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.dranelio.car.drivingschool.pack1").metadata.localizedPriceString,12);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.dranelio.car.drivingschool.pack2").metadata.localizedPriceString,13);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.dranelio.car.drivingschool.pack3").metadata.localizedPriceString,14);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.dranelio.car.drivingschool.allvehicles").metadata.localizedPriceString,15);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.dranelio.car.drivingschool.vip").metadata.localizedPriceString,16);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.dranelio.car.drivingschool.vip2").metadata.localizedPriceString,17);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.dranelio.car.drivingschool.removeads").metadata.localizedPriceString,18);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.dranelio.car.drivingschool.x2cash").metadata.localizedPriceString,19);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.dranelio.car.drivingschool.x2gold").metadata.localizedPriceString,20);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.dranelio.car.drivingschool.nomistake").metadata.localizedPriceString,21);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.fenvero.car.drivingschool.car0").metadata.localizedPriceString,22);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.fenvero.car.drivingschool.car1").metadata.localizedPriceString,23);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.fenvero.car.drivingschool.car2").metadata.localizedPriceString,24);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.fenvero.car.drivingschool.car3").metadata.localizedPriceString,25);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.fenvero.car.drivingschool.car4").metadata.localizedPriceString,26);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.fenvero.car.drivingschool.car5").metadata.localizedPriceString,27);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.fenvero.car.drivingschool.car6").metadata.localizedPriceString,28);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.fenvero.car.drivingschool.car7").metadata.localizedPriceString,29);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.fenvero.car.drivingschool.car8").metadata.localizedPriceString,30);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.fenvero.car.drivingschool.car9").metadata.localizedPriceString,31);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.fenvero.car.drivingschool.car10").metadata.localizedPriceString,32);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.fenvero.car.drivingschool.car11").metadata.localizedPriceString,33);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.fenvero.car.drivingschool.car12").metadata.localizedPriceString,34);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.fenvero.car.drivingschool.car13").metadata.localizedPriceString,35);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.fenvero.car.drivingschool.car14").metadata.localizedPriceString,36);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.fenvero.car.drivingschool.car15").metadata.localizedPriceString,37);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.fenvero.car.drivingschool.car16").metadata.localizedPriceString,38);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.fenvero.car.drivingschool.car17").metadata.localizedPriceString,39);
                    mmobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.fenvero.car.drivingschool.car18").metadata.localizedPriceString,40);

                }
            }
        }
        else
        {
            // Game scene: only slots 12 to 17 are sent (pack1, pack2, pack3, allvehicles, VIP,
            // VIP2), with the same numbers the menu uses for those products.
            if(isInternet==true)
            {
                if(m_StoreController!=null)
                {
                    mgobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.dranelio.car.drivingschool.pack1").metadata.localizedPriceString,12);
                    mgobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.dranelio.car.drivingschool.pack2").metadata.localizedPriceString,13);
                    mgobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.dranelio.car.drivingschool.pack3").metadata.localizedPriceString,14);
                    mgobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.dranelio.car.drivingschool.allvehicles").metadata.localizedPriceString,15);
                    mgobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.dranelio.car.drivingschool.vip").metadata.localizedPriceString,16);
                    mgobj.SetLocalPrices(m_StoreController.products.WithStoreSpecificID("com.dranelio.car.drivingschool.vip2").metadata.localizedPriceString,17);
                }
            }
        }
        
    }
    /// <summary>
    /// Both references stay null, so BuyProductID and RestorePurchases keep logging that the store
    /// is not initialized and GettingPrices keeps skipping. This instance's Update makes no second
    /// attempt, because its once flag is already cleared.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// Compares the delivered general ID ordinally, so case-sensitively, against each static field
    /// in turn; the first match applies its grant. Cash and gold are added to mmobj's totals and
    /// saved before CashAdjustments runs, whatever inMenu is set to. Unlocks write 1 to PlayerPrefs
    /// keys, and car and pack unlocks in the menu also update mmobj.CarStatus and call giveCarValue
    /// and CarDecisionFunc. Complete is returned after every branch.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {

        // A consumable product has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, k_50, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The in-memory total is updated first and the saved TotalCash is copied from it, so
            // the two stay equal. For example, a total of 12000 becomes 62000, which is both
            // stored and used by CashAdjustments.
            mmobj.Totalcash=mmobj.Totalcash+50000;
            PlayerPrefs.SetInt("TotalCash",mmobj.Totalcash);
            mmobj.CashAdjustments();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, k_150, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            mmobj.Totalcash=mmobj.Totalcash+150000;
            PlayerPrefs.SetInt("TotalCash",mmobj.Totalcash);
            mmobj.CashAdjustments();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, k_200, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            mmobj.Totalcash=mmobj.Totalcash+200000;
            PlayerPrefs.SetInt("TotalCash",mmobj.Totalcash);
            mmobj.CashAdjustments();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, k_300, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            mmobj.Totalcash=mmobj.Totalcash+300000;
            PlayerPrefs.SetInt("TotalCash",mmobj.Totalcash);
            mmobj.CashAdjustments();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, k_400, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            mmobj.Totalcash=mmobj.Totalcash+400000;
            PlayerPrefs.SetInt("TotalCash",mmobj.Totalcash);
            mmobj.CashAdjustments();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, k_1000, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            mmobj.Totalcash=mmobj.Totalcash+1000000;
            PlayerPrefs.SetInt("TotalCash",mmobj.Totalcash);
            mmobj.CashAdjustments();
        }
         else if (String.Equals(args.purchasedProduct.definition.id, Gk_200, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // Gold uses TotalGold and its own PlayerPrefs key, but still calls CashAdjustments,
            // the same follow-up step as the cash branches.
            mmobj.TotalGold=mmobj.TotalGold+200;
            PlayerPrefs.SetInt("TotalGold",mmobj.TotalGold);
            mmobj.CashAdjustments();
        }
        else  if (String.Equals(args.purchasedProduct.definition.id, Gk_500, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // Adds 600, so a total of 100 becomes 700.
            mmobj.TotalGold=mmobj.TotalGold+600;
            PlayerPrefs.SetInt("TotalGold",mmobj.TotalGold);
            mmobj.CashAdjustments();
        }
        else  if (String.Equals(args.purchasedProduct.definition.id, Gk_1000, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            mmobj.TotalGold=mmobj.TotalGold+1000;
            PlayerPrefs.SetInt("TotalGold",mmobj.TotalGold);
            mmobj.CashAdjustments();
        }
        else  if (String.Equals(args.purchasedProduct.definition.id, Gk_1500, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            mmobj.TotalGold=mmobj.TotalGold+1500;
            PlayerPrefs.SetInt("TotalGold",mmobj.TotalGold);
            mmobj.CashAdjustments();
        }
        else  if (String.Equals(args.purchasedProduct.definition.id, Gk_2300, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            mmobj.TotalGold=mmobj.TotalGold+2300;
            PlayerPrefs.SetInt("TotalGold",mmobj.TotalGold);
            mmobj.CashAdjustments();
        }
        else  if (String.Equals(args.purchasedProduct.definition.id, allvehicles, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            // In the menu, the whole unlock is left to mmobj.vehiclesPurchased. The game-scene
            // branch below writes the flags directly instead.
            if(inMenu==true)
            {
                mmobj.vehiclesPurchased();
            }
            else
            {
                PlayerPrefs.SetInt("CarsOpen",1);
                 // i runs from 0 to 18, writing Car0 to Car18: nineteen keys, one for each car
                 // product.
                 for(int i=0;i<19;i++)
                {
                    PlayerPrefs.SetInt("Car"+i,1);
                }
            }
            
        }
        else  if (String.Equals(args.purchasedProduct.definition.id, pack1, StringComparison.Ordinal))
            {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // In the menu, each car is marked in PlayerPrefs and in CarStatus before giveCarValue
            // and CarDecisionFunc run, so those calls follow the status change. The game-scene
            // branch writes only the keys and leaves CarStatus alone.
            if(inMenu==true)
            {
                PlayerPrefs.SetInt("Car1",1);
                PlayerPrefs.SetInt("Car2",1);
                PlayerPrefs.SetInt("Car3",1);
                PlayerPrefs.SetInt("Car4",1);
                PlayerPrefs.SetInt("Car5",1);
                // CarStatus is indexed by car number, the same number as in the "CarN" key.
                mmobj.CarStatus[1]=1;
                 mmobj.CarStatus[2]=1;
                  mmobj.CarStatus[3]=1;
                  mmobj.CarStatus[4]=1;
                  mmobj.CarStatus[5]=1;
                  // Passes 5, the last car written in this pack.
                  mmobj.giveCarValue(5);
                   mmobj.CarDecisionFunc();
            }
            else
            {
                    PlayerPrefs.SetInt("Car1",1);
                PlayerPrefs.SetInt("Car2",1);
                PlayerPrefs.SetInt("Car3",1);
                PlayerPrefs.SetInt("Car4",1);
                PlayerPrefs.SetInt("Car5",1);
            }
            
        }
         else  if (String.Equals(args.purchasedProduct.definition.id, pack2, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            if(inMenu==true)
            {
                PlayerPrefs.SetInt("Car6",1);
                PlayerPrefs.SetInt("Car7",1);
                PlayerPrefs.SetInt("Car8",1);
                PlayerPrefs.SetInt("Car9",1);
                // Index 11 follows 9 here; Car10 is not written by this pack.
                PlayerPrefs.SetInt("Car11",1);
                mmobj.CarStatus[6]=1;
                mmobj.CarStatus[7]=1;
                 mmobj.CarStatus[8]=1;
                 mmobj.CarStatus[9]=1;
                 mmobj.CarStatus[11]=1;
                 // giveCarValue receives 11, the last car written.
                 mmobj.giveCarValue(11);
                 mmobj.CarDecisionFunc();
            }
            else
            {
                 PlayerPrefs.SetInt("Car6",1);
                PlayerPrefs.SetInt("Car7",1);
                PlayerPrefs.SetInt("Car8",1);
                PlayerPrefs.SetInt("Car9",1);
                PlayerPrefs.SetInt("Car11",1);
            }
            
        }
         else  if (String.Equals(args.purchasedProduct.definition.id, pack3, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            if(inMenu==true)
            {
                // A player who already owns pack2 gains only Car10 from this pack, because the
                // other four keys are already 1.
                PlayerPrefs.SetInt("Car7",1);
                PlayerPrefs.SetInt("Car8",1);
                PlayerPrefs.SetInt("Car9",1);
                PlayerPrefs.SetInt("Car10",1);
                PlayerPrefs.SetInt("Car11",1);
                mmobj.CarStatus[7]=1;
                 mmobj.CarStatus[8]=1;
                  mmobj.CarStatus[9]=1;
                  mmobj.CarStatus[10]=1;
                  mmobj.CarStatus[11]=1;
                  mmobj.giveCarValue(11);
                   mmobj.CarDecisionFunc();
            }
            else
            {
                PlayerPrefs.SetInt("Car7",1);
                PlayerPrefs.SetInt("Car8",1);
                PlayerPrefs.SetInt("Car9",1);
                PlayerPrefs.SetInt("Car10",1);
                PlayerPrefs.SetInt("Car11",1);
            }
        }
         else  if (String.Equals(args.purchasedProduct.definition.id, VIP, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            if(inMenu==true)
            {
                // Car5 is shared with pack1 and VIP2, and Car11 with pack2 and pack3. Setting an
                // owned key to 1 again changes nothing.
                PlayerPrefs.SetInt("Car5",1);
                PlayerPrefs.SetInt("Car11",1);
                PlayerPrefs.SetInt("Car12",1);
                PlayerPrefs.SetInt("Car13",1);
                PlayerPrefs.SetInt("Car14",1);
                mmobj.CarStatus[5]=1;
                 mmobj.CarStatus[11]=1;
                  mmobj.CarStatus[12]=1;
                  mmobj.CarStatus[13]=1;
                  mmobj.CarStatus[14]=1;
                  // giveCarValue receives 14, the last car written.
                  mmobj.giveCarValue(14);
                   mmobj.CarDecisionFunc();
            }
            else
            {
                PlayerPrefs.SetInt("Car5",1);
                PlayerPrefs.SetInt("Car11",1);
                PlayerPrefs.SetInt("Car12",1);
                PlayerPrefs.SetInt("Car13",1);
                PlayerPrefs.SetInt("Car14",1);
            }
        }
        else  if (String.Equals(args.purchasedProduct.definition.id, VIP2, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            if (inMenu == true)
            {
                // After Car5, the cars are written in descending order from 17 to 14.
                PlayerPrefs.SetInt("Car5", 1);
                PlayerPrefs.SetInt("Car17", 1);
                PlayerPrefs.SetInt("Car16", 1);
                PlayerPrefs.SetInt("Car15", 1);
                PlayerPrefs.SetInt("Car14", 1);
                mmobj.CarStatus[5] = 1;
                mmobj.CarStatus[17] = 1;
                mmobj.CarStatus[16] = 1;
                mmobj.CarStatus[15] = 1;
                mmobj.CarStatus[14] = 1;
                // giveCarValue receives 14, the last car written, which is not the highest index
                // in this pack.
                mmobj.giveCarValue(14);
                mmobj.CarDecisionFunc();

            }
            else
            {
                PlayerPrefs.SetInt("Car5", 1);
                PlayerPrefs.SetInt("Car17", 1);
                PlayerPrefs.SetInt("Car16", 1);
                PlayerPrefs.SetInt("Car15", 1);
                PlayerPrefs.SetInt("Car14", 1);
            }
        }
        else  if (String.Equals(args.purchasedProduct.definition.id, removeads, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // Whatever reads RemoveAds sees the flag on its next read; nothing here notifies a
            // scene object.
            PlayerPrefs.SetInt("RemoveAds",1);
        }
         else  if (String.Equals(args.purchasedProduct.definition.id, x2cash, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The cash grants above add fixed amounts and do not read this flag.
            PlayerPrefs.SetInt("x2cash",1);
        }
         else  if (String.Equals(args.purchasedProduct.definition.id, x2gold, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The gold grants above add fixed amounts and do not read this flag.
            PlayerPrefs.SetInt("x2gold",1);
        }
         else  if (String.Equals(args.purchasedProduct.definition.id, nomistake, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // Stored flag only, with no scene update.
            PlayerPrefs.SetInt("nomistake",1);
        }
         else  if (String.Equals(args.purchasedProduct.definition.id, car0, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The key is written in both scenes; only the menu also updates CarStatus[0] and calls
            // giveCarValue(0) and CarDecisionFunc. Car0 is also written by the game-scene
            // allvehicles loop.
            PlayerPrefs.SetInt("Car0",1);
            if (inMenu == true)
            {
                mmobj.CarStatus[0]=1;
                mmobj.giveCarValue(0);
                mmobj.CarDecisionFunc();
            }
        }
          else  if (String.Equals(args.purchasedProduct.definition.id, car1, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // Car1 is also written by pack1.
            PlayerPrefs.SetInt("Car1",1);
            if (inMenu == true)
            {
                mmobj.CarStatus[1]=1;
                mmobj.giveCarValue(1);
                mmobj.CarDecisionFunc();
            }
        }
         else  if (String.Equals(args.purchasedProduct.definition.id, car2, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // Car2 is also written by pack1.
            PlayerPrefs.SetInt("Car2",1);
            if (inMenu == true)
            {
                mmobj.CarStatus[2]=1;
                mmobj.giveCarValue(2);
                mmobj.CarDecisionFunc();
            }
        }
         else  if (String.Equals(args.purchasedProduct.definition.id, car3, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // Car3 is also written by pack1.
            PlayerPrefs.SetInt("Car3",1);
            if (inMenu == true)
            {
                mmobj.CarStatus[3]=1;
                mmobj.giveCarValue(3);
                mmobj.CarDecisionFunc();
            }
        }
         else  if (String.Equals(args.purchasedProduct.definition.id, car4, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // Car4 is also written by pack1.
            PlayerPrefs.SetInt("Car4",1);
            if (inMenu == true)
            {
                mmobj.CarStatus[4]=1;
                mmobj.giveCarValue(4);
                mmobj.CarDecisionFunc();
            }
        }
         else  if (String.Equals(args.purchasedProduct.definition.id, car5, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // Car5 is also written by pack1, VIP and VIP2.
            PlayerPrefs.SetInt("Car5",1);
            if (inMenu == true)
            {
                mmobj.CarStatus[5]=1;
                mmobj.giveCarValue(5);
                mmobj.CarDecisionFunc();
            }
        }
         else  if (String.Equals(args.purchasedProduct.definition.id, car6, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // Car6 is also written by pack2 and by the game-scene allvehicles loop.
            PlayerPrefs.SetInt("Car6",1);
            if (inMenu == true)
            {
                mmobj.CarStatus[6]=1;
                mmobj.giveCarValue(6);
                mmobj.CarDecisionFunc();
            }
        }
          else  if (String.Equals(args.purchasedProduct.definition.id, car7, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // Car7 is also written by pack2 and pack3.
            PlayerPrefs.SetInt("Car7",1);
            if (inMenu == true)
            {
                mmobj.CarStatus[7]=1;
                mmobj.giveCarValue(7);
                mmobj.CarDecisionFunc();
            }
        }
         else  if (String.Equals(args.purchasedProduct.definition.id, car8, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // Car8 is also written by pack2 and pack3.
            PlayerPrefs.SetInt("Car8",1);
            if (inMenu == true)
            {
                mmobj.CarStatus[8]=1;
                mmobj.giveCarValue(8);
                mmobj.CarDecisionFunc();
            }
        }
         else  if (String.Equals(args.purchasedProduct.definition.id, car9, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // Car9 is also written by pack2 and pack3.
            PlayerPrefs.SetInt("Car9",1);
            if (inMenu == true)
            {
                mmobj.CarStatus[9]=1;
                mmobj.giveCarValue(9);
                mmobj.CarDecisionFunc();
            }
        }
         else  if (String.Equals(args.purchasedProduct.definition.id, car10, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // Among the packs, only pack3 writes Car10.
            PlayerPrefs.SetInt("Car10",1);
            if (inMenu == true)
            {
                mmobj.CarStatus[10]=1;
                mmobj.giveCarValue(10);
                mmobj.CarDecisionFunc();
            }
        }
          else  if (String.Equals(args.purchasedProduct.definition.id, car11, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // Car11 is also written by pack2, pack3 and VIP.
            PlayerPrefs.SetInt("Car11",1);
            if (inMenu == true)
            {
                mmobj.CarStatus[11]=1;
                mmobj.giveCarValue(11);
                mmobj.CarDecisionFunc();
            }
        }
         else  if (String.Equals(args.purchasedProduct.definition.id, car12, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // Car12 is also written by VIP.
            PlayerPrefs.SetInt("Car12",1);
            if (inMenu == true)
            {
                mmobj.CarStatus[12]=1;
                mmobj.giveCarValue(12);
                mmobj.CarDecisionFunc();
            }
        }
         else  if (String.Equals(args.purchasedProduct.definition.id, car13, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // Car13 is also written by VIP.
            PlayerPrefs.SetInt("Car13",1);
            if (inMenu == true)
            {
                mmobj.CarStatus[13]=1;
                mmobj.giveCarValue(13);
                mmobj.CarDecisionFunc();
            }
        }
         else  if (String.Equals(args.purchasedProduct.definition.id, car14, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // Car14 is also written by VIP and VIP2.
            PlayerPrefs.SetInt("Car14",1);
            if (inMenu == true)
            {
                mmobj.CarStatus[14]=1;
                mmobj.giveCarValue(14);
                mmobj.CarDecisionFunc();
            }
        }
         else  if (String.Equals(args.purchasedProduct.definition.id, car15, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // Car15 is also written by VIP2.
            PlayerPrefs.SetInt("Car15",1);
            if (inMenu == true)
            {
                mmobj.CarStatus[15]=1;
                mmobj.giveCarValue(15);
                mmobj.CarDecisionFunc();
            }
        }
         else  if (String.Equals(args.purchasedProduct.definition.id, car16, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // Car16 is also written by VIP2.
            PlayerPrefs.SetInt("Car16",1);
            if (inMenu == true)
            {
                mmobj.CarStatus[16]=1;
                mmobj.giveCarValue(16);
                mmobj.CarDecisionFunc();
            }
        }
         else  if (String.Equals(args.purchasedProduct.definition.id, car17, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // Car17 is also written by VIP2.
            PlayerPrefs.SetInt("Car17",1);
            if (inMenu == true)
            {
                mmobj.CarStatus[17]=1;
                mmobj.giveCarValue(17);
                mmobj.CarDecisionFunc();
            }
        }
         else  if (String.Equals(args.purchasedProduct.definition.id, car18, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // The highest index: CarStatus must hold at least 19 entries for the menu write below.
            PlayerPrefs.SetInt("Car18",1);
            if (inMenu == true)
            {
                mmobj.CarStatus[18]=1;
                mmobj.giveCarValue(18);
                mmobj.CarDecisionFunc();
            }
        }

        // Or ... an unknown product has been purchased by this user.
        else
        {
            // Unrecognized IDs are only logged and still reported Complete below, so nothing is
            // granted and the store treats the transaction as finished.
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
            
        }
        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// Logs the store-specific ID and the reason only. Nothing needs rolling back, because grants
    /// happen only in ProcessPurchase, and no scene object is told of the failure.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
} 
