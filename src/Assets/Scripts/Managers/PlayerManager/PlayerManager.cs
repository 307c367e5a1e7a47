/*
 * Keeps a random order of four distinct animal types and moves the treated animal to the back of
 * that order. Init builds the first order, and ChooseAnimal names the animal that HealAnimal will
 * move.
 */
using System.Collections.Generic;
using UnityEngine;
using static GameData.Enumerators;

namespace GameCore.Managers
{
    public class PlayerManager : IManager, IPlayerManager
    {
        public bool IsInited { get; set; }

        public void Deactivate()
        {
          
        }

        private List<AnimalTypes> _animalsQueue;

        private AnimalTypes animalToHeal;

        public void Init()
        {
           _animalsQueue = new List<AnimalTypes>();
           
           RandomInset();
           IsInited = true;
        }

        public void Update()
        {
            
        }
        
        /// <summary>
        /// The int form of Random.Range excludes its maximum, so draws are 0 to 3. Duplicates are
        /// dropped, so the loop ends only once all four have been drawn.
        /// </summary>
        private void RandomInset()
        {
            while (_animalsQueue.Count != 4)
            {
                AnimalTypes animal = (AnimalTypes)Random.Range(0,4);

                if (!_animalsQueue.Contains(animal))
                {
                    _animalsQueue.Add(animal);
                }
            }
        }

        /// <summary>
        /// Moves the chosen animal to the end, e.g. [2,0,3,1] with 0 chosen becomes [2,3,1,0]; an
        /// animal not in the list is simply appended.
        /// </summary>
        public void HealAnimal()
        {
            _animalsQueue.Remove(animalToHeal);
            _animalsQueue.Add(animalToHeal);
        }

        public List<AnimalTypes> GetAnimals()
        {
            // Returns the live list, so callers see later reorderings.
            return _animalsQueue;
        }

        public void RandomizeQueue()
        { 
                _animalsQueue.Clear();
                RandomInset();
        }
        
        public void ChooseAnimal (AnimalTypes type)
        {
            animalToHeal = type;
        }
    }
}
