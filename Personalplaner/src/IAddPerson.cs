/*
 * Contract whose AddData and InitData both receive PersonalData by reference.
 */
namespace Personalplaner
{
    interface IAddPerson
    {
        bool AddData(ref PersonalData data);
        void MarkNotFilledFields();
        void InitData(ref PersonalData data);
    }
}
