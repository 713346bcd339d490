using UnityEngine;

public class JugadorMotionScript : MonoBehaviour
{
    private Vector3 touchPosition;

    private void Update()
    {
        //TOCAR EN PANTALLA
        //Aun no se ha pulsado el objetivo
        if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
        {
            //Compruebo que la posicion de mi dedo esté entre lo que he establecido para controlarlo (ignoro todo lo que está en las zonas de UI)
            if (Input.mousePosition.y > Screen.height / 6)
            {
                // Presses are accepted only between the bottom sixth and the top third, leaving
                // those bands to UI. For example, on a 1200 px screen only y from 200 to 800
                // counts.
                if (Input.mousePosition.y < Screen.height - (Screen.height / 3))
                {
                    //Guardo en el vector la posición en la que se acaba de pulsar
                    touchPosition = Input.mousePosition;
                }
            }
        }

        //PULSANDO EN EL OBJETIVO LATERALMENTE(Si estoy pulsando el objetivo)
        if (Input.GetMouseButton(0) || Input.GetMouseButton(1))
        {
            //Compruebo que la posicion de mi dedo esté entre lo que he establecido para controlarlo (ignoro todo lo que está en las zonas de UI)
            if (Input.mousePosition.y > Screen.height / 6)
            {
                // Same band as the press check, so dragging into a UI zone stops rotating without
                // resetting touchPosition.
                if (Input.mousePosition.y < Screen.height - (Screen.height / 3))
                {
                    //Recibo la posición actual restandola a la posición en la que lo he pulsado antes
                    //Para poder controlar la velocidad del deplazamiento desde ese punto en el que he pulsado 
                    float newPosition = touchPosition.x - Input.mousePosition.x;
                    // One pixel of drag is one degree of yaw; dragging left turns positive around
                    // up.
                    transform.Rotate(Vector3.up * newPosition);
                    // Resetting the reference makes the rotation follow per-step movement, not
                    // total drag distance.
                    touchPosition = Input.mousePosition;
                }
            }
        }
    }
}
