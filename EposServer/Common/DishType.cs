namespace EposServer.Common
{
    /// <summary>
    ///     OrderDetail.Advanced / Dish.Advanced (2 is a side dish)
    /// </summary>
    public enum DishType
    {
        Normal = 0,
        ExpressionPlus = 1,
        ExpressionMinus = 4,
        Pizza = 5,
        Meal = 7,
        NewExpressionMinus = 8,
        Combination = 9
    }
}
