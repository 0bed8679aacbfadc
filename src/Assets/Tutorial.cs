/*
 * Makes the circle image pulse by lowering its alpha half a unit per second until it is nearly 0,
 * then raising it until it is nearly 1, over and over.
 */
using UnityEngine;
using UnityEngine.UI;
public class Tutorial : MonoBehaviour
{
    public RawImage circulo;
    bool faded = false;
        // Update is called once per frame
        void Update()
    {
        if (!faded)
        {
            Color cOpacidad = circulo.color;
            cOpacidad.a = cOpacidad.a - Time.deltaTime / 2;
            circulo.color = cOpacidad;
        }
        else
        {
            Color cOpacidadAdd = circulo.color;
            cOpacidadAdd.a = cOpacidadAdd.a + Time.deltaTime / 2;
            circulo.color = cOpacidadAdd;
        }

        // These thresholds switch direction. Going from 1 to below 0.01 takes about two seconds
        // and the climb back takes as long, so one pulse lasts about four seconds.
        if (circulo.color.a < 0.01f)
        {
            faded = true;
        }   

        if (circulo.color.a > 0.99f)
        {
            faded = false;
        }
    }

}
