/*
 * Holds shared static state: flags, a device-type enum value and a Configuracion reference. Its
 * Start and Update methods are empty.
 */
using UnityEngine;

public class OptimizeAndroid : MonoBehaviour
{

    public static bool startGame;
    public enum TipoDispositico
    {
        iPhone4, iPhone4S, iPhone5, iPhone5S, iPhone6, iPhone6P,
        iPhoneU, iPad2G, iPad3G, iPad4G, iPad5G, iPadAir2
    }

    public static TipoDispositico tipoDispositivo;
    public static bool scriptConfiguracionLoaded;
    public static Configuracion ConfiguracionScript;

    void Start()
    {
    }

    void Update()
    {

    }
}
