/*
 * Shows two of four animal buttons chosen at random, keeping one from the previous round. The pair
 * lives in a static list, so it carries across instances and scenes.
 */
using System.Collections.Generic ;
using UnityEngine;

public class C_AnimalSelected : MonoBehaviour
{

	//随机生成目标动物
	public void f_Show() 
	{
		if(ml_index.Count == 0)
		{
			List<int> mc_ani = new List<int>() {0, 1, 2, 3};

			do{
				int i = Random.Range(0, mc_ani.Count);
				ml_index.Add(mc_ani[i]);
				mc_ani.RemoveAt(i);
			}while(ml_index.Count < 2);

			f_ShowAnimals();
		}
		else
		{
			// Drops the entry equal to m_indexActive, or the first entry when none matches, then
			// adds one index that is neither kept nor active. For example, from {1,3} with active
			// 3, {1} remains and either 0 or 2 is added.
			int index = 0;
			for(int i = 0; i < ml_index.Count; i++)
			{
				if(ml_index[i] == m_indexActive)
				{
					index = i;
					break;
				}
			}
			//上一题
			ml_index.RemoveAt(index);

			List<int> mc_ani = new List<int>();
			for(int j = 0; j < 4; j++)
			{
				if(j != ml_index[0] && j != m_indexActive)
				{
					mc_ani.Add(j);
				}
			}

			do{
				int i = Random.Range(0, mc_ani.Count);
				ml_index.Add(mc_ani[i]);
				mc_ani.RemoveAt(i);
			}while(ml_index.Count < 2);
			f_ShowAnimals();
		}
	}

	private void f_ShowAnimals() 
	{
		mmh_animals[0].f_Hide();
		mmh_animals[1].f_Hide();
		mmh_animals[2].f_Hide();
		mmh_animals[3].f_Hide();
		//显示
		mmh_animals[ml_index[0]].f_Show();
		mmh_animals[ml_index[1]].f_Show();
	}

	private static List<int> ml_index = new List<int>();
	[SerializeField]	private ChooseButtonComponent[] mmh_animals;
	public static int m_indexActive = 0;

	public void f_SetIndexActive(int _indexActive)
	{
		m_indexActive = _indexActive;
	}
}
