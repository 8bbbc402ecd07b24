/*
 * Holds one deferred database write (insert, delete or update) together with its SQL and
 * parameters, so that it can be run later against any IDBAccess. Each constructor records which
 * argument shape it was given as a numeric code. Excute first switches on the operation and then
 * on that code to pick the matching single or batch call. Nothing runs until Excute is called.
 */
using SELTEVIK.IMPP.DAL;
using System;
using System.Collections.Generic;
using Utilities.Lib.DBBase.Interface;
using Utilities.Lib.DBModel.Model;

namespace SELTEVIK.IMPP.DAL {
    public class AsynDBExcutePara {
        /// <summary>
        /// Argument-shape code set only by the constructors: 1 is one SQL string, 2 is one SQL
        /// string with one parameter collection, 3 is one SQL string with many parameter
        /// collections, and 4 is many SQL strings. Fields that a shape does not use stay null.
        /// </summary>
        private int _type;

        private IMPPDBExcuteType _excuteType;

        private string _sqlStr;

        private NDbParameterCollection _paraCollection;

        private IEnumerable<NDbParameterCollection> _paraCollections;

        private IEnumerable<string> _sqlStrs;

        public AsynDBExcutePara( IMPPDBExcuteType excuteType, string sqlStr ) {
            this._type = 1;
            this._excuteType = excuteType;
            this._sqlStr = sqlStr;
        }//end 构造函数

        public AsynDBExcutePara( IMPPDBExcuteType excuteType, string sqlStr, NDbParameterCollection paraCollection ) {
            this._type = 2;
            this._excuteType = excuteType;
            this._sqlStr = sqlStr;
            this._paraCollection = paraCollection;
        }//end 构造函数

        public AsynDBExcutePara( IMPPDBExcuteType excuteType, string sqlStr, IEnumerable<NDbParameterCollection> paraCollections ) {
            this._type = 3;
            this._excuteType = excuteType;
            this._sqlStr = sqlStr;
            this._paraCollections = paraCollections;
        }//end 构造函数

        /// <summary>
        /// Shape 4 has no single SQL string. Excute accepts it only for Delete and Update and
        /// throws for Insert.
        /// </summary>
        public AsynDBExcutePara( IMPPDBExcuteType excuteType, IEnumerable<string> sqlStrs ) {
            this._type = 4;
            this._excuteType = excuteType;
            this._sqlStrs = sqlStrs;
        }

        /// <summary>
        /// Runs the stored write synchronously on the given dbAccess. For example, an Update built
        /// with one SQL string and a sequence of parameter collections has code 3 and goes to
        /// BatchUpdate. Any exception from dbAccess passes straight to the caller.
        /// </summary>
        public void Excute( IDBAccess dbAccess ) {
            switch ( this._excuteType ) {
                case IMPPDBExcuteType.Insert:
                    switch ( this._type ) {
                        case 1:
                            dbAccess.Insert( this._sqlStr );
                            break;
                        case 2:
                            dbAccess.Insert( this._sqlStr, this._paraCollection );
                            break;
                        case 3:
                            dbAccess.BatchInsert( this._sqlStr, this._paraCollections );
                            break;
                        case 4:
                            // Insert has no multi-statement call here, so shape 4 is rejected
                            // instead of being ignored.
                            throw new NotSupportedException();
                        default:
                            throw new NotImplementedException( "不支持" + this._type );
                    }
                    break;
                case IMPPDBExcuteType.Delete:
                    switch ( this._type ) {
                        case 1:
                            dbAccess.Delete( this._sqlStr );
                            break;
                        case 2:
                            // Unlike Insert and Update, Delete takes the parameters as its third
                            // argument, so null is passed for the second.
                            dbAccess.Delete( this._sqlStr, null, this._paraCollection );
                            break;
                        case 3:
                            dbAccess.BatchDelete( this._sqlStr, this._paraCollections );
                            break;
                        case 4:
                            dbAccess.BatchDelete( this._sqlStrs );
                            break;
                        default:
                            throw new NotImplementedException( "不支持" + this._type );
                    }
                    break;
                case IMPPDBExcuteType.Update:
                    switch ( this._type ) {
                        case 1:
                            dbAccess.Update( this._sqlStr );
                            break;
                        case 2:
                            dbAccess.Update( this._sqlStr, this._paraCollection );
                            break;
                        case 3:
                            dbAccess.BatchUpdate( this._sqlStr, this._paraCollections );
                            break;
                        case 4:
                            dbAccess.BatchUpdate( this._sqlStrs );
                            break;
                        default:
                            throw new NotImplementedException( "不支持" + this._type );
                    }
                    break;
                // The exception message ends with the unrecognised operation value.
                default:
                    throw new NotImplementedException( "未实现的数据库异步执行类型" + this._excuteType );
            }
        }
    }
}
