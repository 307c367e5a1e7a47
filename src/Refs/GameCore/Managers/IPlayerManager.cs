/*
 * The player's animals: list them, record the chosen one and heal an animal.
 */
using System.Collections.Generic;
using static GameData.Enumerators;

namespace GameCore.Managers
{
    public interface IPlayerManager : IManager
    {
        void HealAnimal();
        List<AnimalTypes> GetAnimals();
        void ChooseAnimal(AnimalTypes type);
    }
}
