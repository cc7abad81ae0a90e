/*
 * Watches for joysticks reported by Input.GetJoystickNames. A coroutine polls every second and
 * flips Control_Conectado on connect or disconnect. Meanwhile Update logs every controller name
 * each frame while one is connected, and re-polls each frame while none is.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class IOSSticks : MonoBehaviour
{
    private string[] controllers;
    private bool Control_Conectado;
    private void Awake()
    {
    }
    private void Start()
    {
        Debug.Log("Start ");
        // The coroutine's first poll runs immediately inside StartCoroutine, before the check
        // below repeats it.
        base.StartCoroutine(this.CheckForControllers());
        this.controllers = Input.GetJoystickNames();
        if (this.controllers.Length > 0)
        {
            this.Control_Conectado = true;
        }
    }
    private void Update()
    {
        // Update can set the flag but never clears it; only the coroutine sets it back to false
        // when the list becomes empty.
        if (this.Control_Conectado)
        {
            for (int i = 0; i < this.controllers.Length; i++)
            {
                Debug.Log("GamePAd nombre: " + this.controllers[i]);
            }
        }
        else
        {
            Debug.Log("No pads.....");
            this.controllers = Input.GetJoystickNames();
            if (this.controllers.Length > 0)
            {
                this.Control_Conectado = true;
            }
        }
    }
    private IEnumerator CheckForControllers()
    {
        for (;;)
        {
            this.controllers = Input.GetJoystickNames();
            // Logging happens only on a change of state, not on every poll.
            if (!this.Control_Conectado && this.controllers.Length > 0)
            {
                this.Control_Conectado = true;
                Debug.Log("Control Conectado");
            }
            else if (this.Control_Conectado && this.controllers.Length == 0)
            {
                this.Control_Conectado = false;
                Debug.Log("No hay Controles");
            }
            yield return new WaitForSeconds(1f);
        }
    }
}
