using UnityEngine;
#if UNITY_EDITOR
using System;
using System.Collections.Generic;
using System.Linq;
using Prime31;
#else
using System;
using System.Collections.Generic;
using System.Linq;
using Prime31;
#endif

public class InAppManager : MonoBehaviourGUI
{
    public static int _cantidadMiniPackMonedas = 1000;
    public static int _cantidadFavouritePackMonedas = 3500;
    public static int _cantidadLargePackMonedas = 12000;
    public static int _cantidadDeluxePackMonedas = 40000;
    public static int _cantidadPremiumPackMonedas = 120000;
    public static int _cantidadFreePackMonedas = 250;

    public static float mdcoinpack1;
    public static float mdcoinpack2;
    public static float mdcoinpack3;
    public static float mdcoinpack4;
    public static float mdcoinpack5;

    public static int _cantidadMiniPackPatrocinios = 5;
    public static int _cantidadFavouritePackPatrocinios = 20;
    public static int _cantidadFreePackPatrocinios = 1;

    public static float mdsponsorpack1;
    public static float mdsponsorpack2;
    public static float mdlifemember;

    public static InAppManager InAppManagerScript;

  
#if UNITY_EDITOR || UNITY_ANDROID
    private string[] osxProductsIds = new string[] 
	{ 
        "mdcoinpackmac1",
        "mdcoinpackmac2",
        "mdcoinpackmac3",
        "mdcoinpackmac4",
        "mdcoinpackmac5",

        "mdsponsorpackmac1",
        "mdsponsorpackmac2",
        "mdlifemembermac",
	};

    private string[] iosProductIds = new string[] 
	{ 
        "mdcoinpack1",
        "mdcoinpack2",
        "mdcoinpack3",
        "mdcoinpack4",
        "mdcoinpack5",

        "mdsponsorpack1",
        "mdsponsorpack2",
        "mdlifemember",
	};

    private string[] androidSkus = new string[] 
	{ 
        "mdcoinpack1",
        "mdcoinpack2",
        "mdcoinpack3",
        "mdcoinpack4",
        "mdcoinpack5",

        "mdsponsorpack1",
        "mdsponsorpack2",
        "mdlifemember",
	};


    private string[] MBosxProductsIds = new string[] 
	{ 
        "mbikerscoinpackmac1",
        "mbikerscoinpackmac2",
        "mbikerscoinpackmac3",
        "mbikerscoinpackmac4",
        "mbikerscoinpackmac5",

        "mbikerssponsorpackmac1",
        "mbikerssponsorpackmac2",
        "mbikerslifemembermac",
	};

    private string[] MBiosProductIds = new string[] 
	{ 
        "mbcoinpack1",
        "mbcoinpack2",
        "mbcoinpack3",
        "mbcoinpack4",
        "mbcoinpack5",

        "mbsponsorpack1",
        "mbsponsorpack2",
        "mblifemember",
	};

    private string[] MBandroidSkus = new string[] 
	{ 
        "mbcoinpack1",
        "mbcoinpack2",
        "mbcoinpack3",
        "mbcoinpack4",
        "mbcoinpack5",

        "mbsponsorpack1",
        "mbsponsorpack2",
        "mblifemember",
	};
#endif 

    [HideInInspector]
    public GameObject CanvasMonedas;
    [HideInInspector]
    public GameObject CanvasPatrocinios;


    private float Tm;
    private bool Cargando;
    private float TimeOut = 10;


#if UNITY_EDITOR || UNITY_ANDROID
    public static bool Products_cargados = false;
#endif

    public static int ValorProducto = 0;

    public static string Tmp_Id = string.Empty;

#if UNITY_EDITOR || UNITY_ANDROID
    public static List<GoogleSkuInfo> AndroidProductsinfo = new List<GoogleSkuInfo>();
#endif

    void Awake()
    {
        InAppManagerScript = this;
    }



    #region MonoBehaviour
#if UNITY_EDITOR || UNITY_ANDROID
    void Start()
    {
        string androidLicenseKey = "your public key from the Android developer portal here";
		androidLicenseKey = "YOUR_ANDROID_LICENSE_KEY";
		if(StartGame.MiniBikers)
	{
	androidSkus = MBandroidSkus;
	androidLicenseKey = "YOUR_MINIBIKERS_ANDROID_LICENSE_KEY";
	}
        GoogleIAB.setAutoVerifySignatures(true);
        GoogleIAB.init(androidLicenseKey);


    }
#endif

    #endregion




#if UNITY_EDITOR || UNITY_ANDROID

    string limpiar_precio(string p)
    {
        string cleanValue;

        var allowedChars = "01234567890.";
        p = p.Replace(",", ".");
        cleanValue = new string(p.Where(c => allowedChars.Contains(c)).ToArray());
        return cleanValue;
    }

    void Cargar_productos()
    {
       
            string[] androidSkus = new string[] 
	      { 
        "mdcoinpack1",
        "mdcoinpack2",
        "mdcoinpack3",
        "mdcoinpack4",
        "mdcoinpack5",

        "mdsponsorpack1",
        "mdsponsorpack2",
        "mdlifemember",
	       };

        if (StartGame.MiniBikers)
	    {
	        androidSkus = new string[] 
	        { 
            "mbcoinpack1",
            "mbcoinpack2",
            "mbcoinpack3",
            "mbcoinpack4",
            "mbcoinpack5",

            "mbsponsorpack1",
            "mbsponsorpack2",
            "mblifemember",
	        };
	    } 
        GoogleIAB.queryInventory(androidSkus);
    }

    void Cargar_Precios(string id, string p)
    {

        if (!StartGame.MiniBikers)
        {		
		if (id == "mdcoinpack1")
        {
            mdcoinpack1 = float.Parse(p);
        }
        else if (id == "mdcoinpack2")
        {
            mdcoinpack2 = float.Parse(p);
        }
        else if (id == "mdcoinpack3")
        {
            mdcoinpack3 = float.Parse(p);
        }
        else if (id == "mdcoinpack4")
        {
            mdcoinpack4 = float.Parse(p);
        }
        else if (id == "mdcoinpack5")
        {
            mdcoinpack5 = float.Parse(p);
        }
        else if (id == "mdsponsorpack1")
        {
            mdsponsorpack1 = float.Parse(p);
        }
        else if (id == "mdsponsorpack2")
        {
            mdsponsorpack2 = float.Parse(p);
        }
        else if (id == "mdlifemember")
        {
            mdlifemember = float.Parse(p);
        }
		}
		else      // Version MiniBikers
		{
		if (id == "mbcoinpack1")
        {
            mdcoinpack1 = float.Parse(p);
        }
        else if (id == "mbcoinpack2")
        {
            mdcoinpack2 = float.Parse(p);
        }
        else if (id == "mbcoinpack3")
        {
            mdcoinpack3 = float.Parse(p);
        }
        else if (id == "mbcoinpack4")
        {
            mdcoinpack4 = float.Parse(p);
        }
        else if (id == "mbcoinpack5")
        {
            mdcoinpack5 = float.Parse(p);
        }
        else if (id == "mbsponsorpack1")
        {
            mdsponsorpack1 = float.Parse(p);
        }
        else if (id == "mbsponsorpack2")
        {
            mdsponsorpack2 = float.Parse(p);
        }
        else if (id == "mblifemember")
        {
            mdlifemember = float.Parse(p);
        }
		}
    }

    string DameLaKeySegunJuego(string id)
    {
        if (!StartGame.MiniBikers)
        {
            return id;
        }
        if (id == "mdcoinpack1")
        {
            return "mbcoinpack1";
        }
        else if (id == "mdcoinpack2")
        {
            return "mbcoinpack2";
        }
        else if (id == "mdcoinpack3")
        {
            return "mbcoinpack3";
        }
        else if (id == "mdcoinpack4")
        {
            return "mbcoinpack4";
        }
        else if (id == "mdcoinpack5")
        {
            return "mbcoinpack5";
        }
        else if (id == "mdsponsorpack1")
        {
            return "mbsponsorpack1";
        }
        else if (id == "mdsponsorpack2")
        {
            return "mbsponsorpack2";
        }
        else if (id == "mdlifemember")
        {
            return "mblifemember";
        }
        return id;
    }

    public void Comprar(string id)
    {
        id = DameLaKeySegunJuego(id);
        Debug.Log("################## Comprado producto id: " + id);
        Tmp_Id = id;

        if (!Products_cargados)
        {
            Cargar_productos();
        }

        Cargando = true;

        string key="";

                key = id;
        GoogleIAB.purchaseProduct(key);
    }

    void Error_fin(string id)
    {
        if (!StartGame.MiniBikers)
        {
		
		
        if (id == "mdcoinpack1")
        {
            CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
        }
        else if (id == "mdcoinpack2")
        {
            CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
        }
        else if (id == "mdcoinpack3")
        {
            CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
        }
        else if (id == "mdcoinpack4")
        {
            CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
        }
        else if (id == "mdcoinpack5")
        {
            CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
        }
        else if (id == "mdsponsorpack1")
        {
            CanvasPatrocinios.GetComponent<CompraPatrocinios>().Fin_trabajo();
        }
        else if (id == "mdsponsorpack2")
        {
            CanvasPatrocinios.GetComponent<CompraPatrocinios>().Fin_trabajo();
        }
        else if (id == "mdlifemember")
        {
            CanvasPatrocinios.GetComponent<CompraPatrocinios>().Fin_trabajo();
        }
        }  // Minibikers
        else
        {
            if (id == "mbcoinpack1")
            {
                CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
            }
            else if (id == "mbcoinpack2")
            {
                CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
            }
            else if (id == "mbcoinpack3")
            {
                CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
            }
            else if (id == "mbcoinpack4")
            {
                CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
            }
            else if (id == "mbcoinpack5")
            {
                CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
            }
            else if (id == "mbsponsorpack1")
            {
                CanvasPatrocinios.GetComponent<CompraPatrocinios>().Fin_trabajo();
            }
            else if (id == "mbsponsorpack2")
            {
                CanvasPatrocinios.GetComponent<CompraPatrocinios>().Fin_trabajo();
            }
            else if (id == "mblifemember")
            {
                CanvasPatrocinios.GetComponent<CompraPatrocinios>().Fin_trabajo();
            }	
            
        }
    }

    void Comprado(string id)
    {
        Debug.Log("He comprado el producto: " + id);
        if (!StartGame.MiniBikers)
        {
		
        if (id == "mdcoinpack1")
        {
            GameManager.monedas += _cantidadMiniPackMonedas;
            CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
        }
        else if (id == "mdcoinpack2")
        {
            GameManager.monedas += _cantidadFavouritePackMonedas;
            CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
        }
        else if (id == "mdcoinpack3")
        {
            GameManager.monedas += _cantidadLargePackMonedas;
            CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
        }
        else if (id == "mdcoinpack4")
        {
            GameManager.monedas += _cantidadDeluxePackMonedas;
            CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
        }
        else if (id == "mdcoinpack5")
        {
            GameManager.monedas += _cantidadPremiumPackMonedas;
            CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
        }
        else if (id == "mdsponsorpack1")
        {
            GameManager.patrocinios += _cantidadMiniPackPatrocinios;
            CanvasPatrocinios.GetComponent<CompraPatrocinios>().Fin_trabajo();
        }
        else if (id == "mdsponsorpack2")
        {
            GameManager.patrocinios += _cantidadFavouritePackPatrocinios;
            CanvasPatrocinios.GetComponent<CompraPatrocinios>().Fin_trabajo();
        }
        else if (id == "mdlifemember")
        {
            GameManager.patrocinios = 10000000;
            CanvasPatrocinios.GetComponent<CompraPatrocinios>().Fin_trabajo();
        }
        }// Versions MiniBikers
        else 
        {
            if (id == "mbcoinpack1")
            {
                GameManager.monedas += _cantidadMiniPackMonedas;
                CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
            }
            else if (id == "mbcoinpack2")
            {
                GameManager.monedas += _cantidadFavouritePackMonedas;
                CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
            }
            else if (id == "mbcoinpack3")
            {
                GameManager.monedas += _cantidadLargePackMonedas;
                CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
            }
            else if (id == "mbcoinpack4")
            {
                GameManager.monedas += _cantidadDeluxePackMonedas;
                CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
            }
            else if (id == "mbcoinpack5")
            {
                GameManager.monedas += _cantidadPremiumPackMonedas;
                CanvasMonedas.GetComponent<CompraMonedas>().Fin_trabajo();
            }
            else if (id == "mbsponsorpack1")
            {
                GameManager.patrocinios += _cantidadMiniPackPatrocinios;
                CanvasPatrocinios.GetComponent<CompraPatrocinios>().Fin_trabajo();
            }
            else if (id == "mbsponsorpack2")
            {
                GameManager.patrocinios += _cantidadFavouritePackPatrocinios;
                CanvasPatrocinios.GetComponent<CompraPatrocinios>().Fin_trabajo();
            }
            else if (id == "mblifemember")
            {
                GameManager.patrocinios = 10000000;
                CanvasPatrocinios.GetComponent<CompraPatrocinios>().Fin_trabajo();
            }	
        }
        PlayerPrefs.SetInt("No_publi", 1);
       GetSetPlayerPrefs.SetDatosPrincipales(GameManager.estrellas, GameManager.patrocinios, GameManager.monedas);

    }

    public void Comprar_NoCosumible(string id)
    {
        if (!Products_cargados)
        {
            Cargar_productos();
        }

        string key="";

                key = id;
        GoogleIAB.purchaseProduct(key);
    }

    public void Restore_purchases()
    {
        Cargar_productos();
    }


    #region Google Event Listeners

    void OnEnable()
    {
        // Listen to all billing events
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;


        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }

    void OnDisable()
    {
        // Remove all event handlers

        GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }

    void billingSupportedEvent()
    {
        Debug.Log("billingSupportedEvent");

        if (!Products_cargados)
        {
            Cargar_productos();
        }

    }


    void billingNotSupportedEvent(string error)
    {
        Debug.Log("billingNotSupportedEvent: " + error);
    }


    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
        AndroidProductsinfo = skus;
        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);

        Products_cargados = true;

        Debug.Log("Product list received" + skus);

        for (int i = 0; i < purchases.Count; i++)
        {
            Debug.Log("------------------------- Precios: " + purchases[i].productId);
            if (purchases[i].productId == "mdlifemember" || purchases[i].productId == "mblifemember")
            {
                if (purchases[i].purchaseState == GooglePurchase.GooglePurchaseState.Purchased)
                {
                    GameManager.patrocinios = 10000000;
                }

            }
        }

        for (int i = 0; i < skus.Count; i++)
        {
            Debug.Log("------------------------- Precios: " + skus[i].productId);
            Debug.Log("------------------------- Precios: " + skus[i].price);

            Cargar_Precios(skus[i].productId, limpiar_precio(skus[i].price));


        }
    }


    void queryInventoryFailedEvent(string error)
    {
        Debug.Log("queryInventoryFailedEvent: " + error);
    }


    void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
    {
        Debug.Log("purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
    }


    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log("purchaseSucceededEvent: " + purchase);

        // the lifetime membership is not consumed
        if (purchase.productId != "mdlifemember" && purchase.productId != "mblifemember")
        {
            GoogleIAB.consumeProduct(purchase.productId);
        }

           
        Comprado(purchase.productId);
    }


    void purchaseFailedEvent(string error, int response)
    {
        Debug.Log("purchaseFailedEvent: " + error + ", response: " + response);
        Error_fin(Tmp_Id);
    }


    void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log("consumePurchaseSucceededEvent: " + purchase);

    }


    void consumePurchaseFailedEvent(string error)
    {
        Debug.Log("consumePurchaseFailedEvent: " + error);
        Error_fin(Tmp_Id);
    }



#endregion
#endif

}
