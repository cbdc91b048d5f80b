// The log filter row's name for its processing-type editor.
global using dje_zABRXNLRV2PT7FMJVR6TTLQM5VZKEPLVHAC59M372FFYM482_ejd = LogLevelFilter;
