/*
 * Switches which single model in Cat_Bengs is shown for a selection id: id 5 shows element 3, id 4
 * only records the id and leaves the display unchanged, and any other id hides all models and then
 * shows element id minus one.
 */
using UnityEngine;
using System.Collections.Generic;

public class Cat_Beng_Contr : MonoBehaviour {
    public List<GameObject> Cat_Bengs;
    private int bengid;

    public void ChangeCat(int id)
    {
        if (bengid == id)
        {
            return;
        }

        bengid = id;

        if (bengid != 4)
        {
            for (int i = 0; i < Cat_Bengs.Count; i++)
            {
                Cat_Bengs[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < Cat_Bengs.Count; i++)
            {
                if (bengid == 5)
                {
                    Cat_Bengs[3].gameObject.SetActive(true);
                }
                else
                {
                    Cat_Bengs[bengid - 1].gameObject.SetActive(true);
                }
            }
        }
    }
}
