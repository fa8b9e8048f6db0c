namespace SharedStructures
{
    /// <summary>
    /// The following method (isNull) returns a default value if the string
    /// passed to it is zero length.
    /// 
    /// This method is primarily used when working with database queries
    /// that do not return values for a particular row/object.
    /// 
    /// </summary>
    /// <param name="valueToBeChecked"></param>
    /// <param name="defaultValue"></param>
    /// <returns></returns>
    public static class FieldValidations
    {
        ///This next set of methods test strings for zero length and return a string value
        ///with a zero value indicated 
        public static string isNull(string valueToBeChecked, string defaultValue) // used by old code
        {
            // Only a zero-length string is replaced; whitespace is returned unchanged. A null
            // argument throws NullReferenceException, so database nulls must be turned into
            // strings first.
            if (valueToBeChecked.Length == 0)
            {
                return defaultValue;
            }
            else
            {
                return valueToBeChecked;
            }
        }
    }
}
