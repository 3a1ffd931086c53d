/*
 * Three detail kinds, 1 to 3; no member has value 0.
 */
namespace ZENTERIX {
    public enum EVirtualResourceDetailType {
        EVirtualResourceDetailFemale = 1,
        EVirtualResourceDetailMale = 2,
        EVirtualResourceDetailAnimal = 3
    }
}
