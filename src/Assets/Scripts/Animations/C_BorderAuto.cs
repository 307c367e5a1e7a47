/*
 * Places the object once, in Awake, at a screen corner, edge or centre chosen by my_position. It
 * converts the screen's right edge and bottom row to world coordinates through the main camera.
 * Left and top positions are the negated right and bottom values, so they match the real edges
 * only while the camera view is centred on world x 0 and y 0. The z coordinate is kept in every
 * listed case.
 */
using UnityEngine;

/// <summary>
/// Автопозиция обекта на экране (тригер)
/// </summary>
public class C_BorderAuto : MonoBehaviour
{
    // расположение обекта
    public TextAnchor my_position;

    // функция первого запуска \ заполнение данных
    void Awake()
    {
        // All nine TextAnchor values have a case, so the default is reached only by a value
        // outside the enum, and it moves the object to the world origin.
        switch (my_position)
        { 
            // расположение по углам в 3х мерном мире
            case TextAnchor.UpperLeft:  // верх лево
                // Example with an orthographic camera at the origin, size 5 and a 16:9 screen: the
                // right edge x is about 8.89 and the bottom y is -5, so this gives (-8.89, 5). The
                // point passed has x = Screen.height and y = 0, so its .y is the world y of the
                // screen's bottom row.
                gameObject.transform.position = new Vector3(
                    -Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x,
                    -Camera.main.ScreenToWorldPoint(new Vector3(Screen.height, 0, 0)).y,
                    gameObject.transform.position.z); break;
            // Centre-column cases set x to 0 and change only the vertical placement.
            case TextAnchor.UpperCenter:    // верх центр
                gameObject.transform.position = new Vector3(
                    0,
                    -Camera.main.ScreenToWorldPoint(new Vector3(Screen.height, 0, 0)).y,
                    gameObject.transform.position.z); break;
            case TextAnchor.UpperRight: // верх право
                gameObject.transform.position = new Vector3(
                    Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x,
                    -Camera.main.ScreenToWorldPoint(new Vector3(Screen.height, 0, 0)).y,
                    gameObject.transform.position.z); break; 
            
            // Middle-row cases keep the current y and change only x.
            case TextAnchor.MiddleLeft: // центр лево
                // Unlike the other left cases, this reads the left edge directly from screen point
                // (0,0) instead of negating the right edge.
                gameObject.transform.position = new Vector3(
                    Camera.main.ScreenToWorldPoint(Vector3.zero).x,
                    gameObject.transform.position.y,
                    gameObject.transform.position.z); break;
            case TextAnchor.MiddleCenter:   // центр
                gameObject.transform.position = new Vector3(
                    0,
                    gameObject.transform.position.y,
                    gameObject.transform.position.z); break;
            case TextAnchor.MiddleRight:    // центр право
                gameObject.transform.position = new Vector3(
                    Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x,
                    gameObject.transform.position.y,
                    gameObject.transform.position.z); break;
            case TextAnchor.LowerLeft:  // низ лево
                gameObject.transform.position = new Vector3(
                    -Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x,
                    Camera.main.ScreenToWorldPoint(new Vector3(Screen.height, 0, 0)).y,
                    gameObject.transform.position.z); break;
            // Lower cases use the bottom-row y without negation.
            case TextAnchor.LowerCenter:    // низ центр
                gameObject.transform.position = new Vector3(
                    0,
                    Camera.main.ScreenToWorldPoint(new Vector3(Screen.height, 0, 0)).y,
                    gameObject.transform.position.z); break;
            case TextAnchor.LowerRight: // низ право
                gameObject.transform.position = new Vector3(
                    Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x,
                    Camera.main.ScreenToWorldPoint(new Vector3(Screen.height, 0, 0)).y,
                    gameObject.transform.position.z); break;
            default: gameObject.transform.position = Vector3.zero; break;
        }
    }
}
