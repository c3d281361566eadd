using System;
using System.Data.OracleClient;


namespace ShtatCSO
{
    //Класс для инициализации параметров запроса, который создается в этом приложении
    public class Param
    {
        //Имя параметра
        public string Name;
        //Тип параметра в oracle  (type Oracle type.)  Nvarchar2, Char, Number, Decimal, Int
        public OracleType type;
        //Значение параметра
        public object Value;
        //Метод, создающий объект класса Param
        public static Param AddParamList(string Name, OracleType type, object value)
        {
            // Copies the three fields without checks, so a null name or value passes through to
            // addParam unchanged.
            Param p = new Param();
            p.Name = Name;
            p.type = type;
            p.Value = value;
            return p;
        }
        //Метод, создающий объект интрефейса OracleParameter из класня Param 
        public static OracleParameter addParam(Param p)
        {
            OracleParameter param = new OracleParameter();
            param.OracleType = p.type;
            param.ParameterName = p.Name;
            param.IsNullable = true;
            // A null Value would be treated as not supplied, so it is replaced with DBNull, which
            // binds a database NULL.
            if (p.Value == null)
            {
                param.Value = System.DBNull.Value;
            }
            else
            {
                param.Value = p.Value;
            }
            return param;
        }
    }

}
