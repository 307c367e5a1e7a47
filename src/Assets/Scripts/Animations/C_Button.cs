using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class C_Button : MonoBehaviour
{
    /// <summary>
    /// Values are explicit so serialized choices keep their meaning if members are reordered.
    /// </summary>
    public enum TypeBut
    {
        butExit = 0,
        butRate = 1,
        butSite = 2,
    }

    public TypeBut me_typeBut;    // тип кнопки это как раз отсюда + ButTypeSetUp

    public float m_scalePress = 0.89f;    // как сильно нажать кнопку

    // функция нажатия на обект
    public TypeBut f_Click()
    {
        // The coroutine is started by name, so renaming Click breaks this silently.
        StartCoroutine("Click");
        // Returns at once, before the animation and the button action run.
        return me_typeBut;
    }

    // анимация нажатия кнопки или обекта
    IEnumerator Click()
    {
        // Press scale on x and y only; afterwards it resets to one, not to any earlier scale.
        transform.localScale = new Vector3(m_scalePress, m_scalePress, 1);
        yield return new WaitForSeconds(0.13f);
        transform.localScale = Vector3.one;

        f_ButClick();
    }

    void f_ButClick() // завершение анимации и действие кнопок
    {
        // выход
        if(me_typeBut == TypeBut.butExit)
        {
            YManager.AppTryExit();
        }
        // оценить
        if(me_typeBut == TypeBut.butRate)
        {
            YManager.RateApp();
        }
        // сайт
        if(me_typeBut == TypeBut.butSite)
        {
            YManager.OpenSite();
        }
    }
}
