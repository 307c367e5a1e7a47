using System.Collections.Generic;
using static GameData.Enumerators;

namespace GameCore.Managers
{
    public interface IPlayerManager : IManager
    {
        void HealAnimal();
        List<AnimalTypes> GetAnimals();
        void RandomizeQueue();
        void ChooseAnimal(AnimalTypes type);
    }
}
